//Stand-in for the Word interop assembly (Microsoft.Office.Interop.Word), which NuGet does not serve.
//It holds only the member the program calls. On Windows the Office interop assembly takes its place.
namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
        /// <summary>
        /// Word's own Quit takes optional save and format arguments; this takes none.
        /// </summary>
        void Quit();
    }
}
