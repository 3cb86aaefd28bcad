//Stand-in for the Outlook interop assembly (Microsoft.Office.Interop.Outlook), which NuGet does not serve.
//It holds only the members the program calls. On Windows the Office interop assembly takes its place.
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Only Session and Quit here; Outlook's Application interface has many more members.
    /// </summary>
    public interface Application
    {
        NameSpace Session { get; }
        void Quit();
    }

    public interface NameSpace
    {
        void Logoff();
    }
}
