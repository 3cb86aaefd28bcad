using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Office.Interop.Outlook;

namespace CloseOutlook
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0) { return; }

            if (args[0] == "outlook")
            {
                TryCloseProgram("outlook", "Outlook.Application");
            }
            else if (args[0] == "winword")
            {
                TryCloseProgram("winword", "Word.Application");
            }
        }

        /// <summary>
        /// Ends every process named procName. A lone instance is first asked to quit through COM.
        /// All errors are swallowed, so the exit code stays 0.
        /// </summary>
        static void TryCloseProgram(string procName, string progID)
        {
            try
            {
                Process[] procs = Process.GetProcessesByName(procName);
                // With two or more processes the COM quit is skipped entirely, and all of them are
                // killed below.
                if (procs.Length <= 1) //Then we only have one instance of the program running (uncool), otherwise no problem
                {
                    Process proc = null;

                    //First attempt "Nice" shutdown: Wait up to 10 seconds for the system to shut down after
                    //being asked nicely, or abort if it fails.
                    if (procs.Length == 1) { proc = procs[0]; }
                    
                    try
                    {
                        bool wait = false;
            
                        // Throws when no instance is registered under progID, which falls through
                        // to the hard kill.
                        object active = Marshal.GetActiveObject(progID);
                        Microsoft.Office.Interop.Outlook.Application app = active as Microsoft.Office.Interop.Outlook.Application;
                        Microsoft.Office.Interop.Word.Application word = active as Microsoft.Office.Interop.Word.Application;
                        if (app != null || word != null)
                        {
                            if (app != null) { app.Session.Logoff(); app.Quit(); }
                            else { word.Quit(); }
                            if (proc != null)
                            {
                                // The result is ignored; whether or not it exited, the process
                                // list is fetched again below.
                                proc.WaitForExit(10000);
                                wait = true; //We waited for a nice shut down, skip to checking the exe again
                            }
                        }
                        else //The program wasn't loaded to an instance, we don't need to try a kill, skip to checking the exe again
                        {
                            wait = true;
                        }

                        // Only reached when an object was found and quit but no process with this
                        // name was seen.
                        if (!wait) //We skipped the waiting on termination for some reason, allow 10 seconds before trying to force kill
                            Thread.Sleep(10000);
                    }
                    catch (System.Exception ex)
                    {
                        //We hit an issue trying to close things nicely, now we'll move to the hard kill
                        //  It is okay if we hit an exception, we'll just move right along to the hard kill
                    }

                    //Let's check whether we got out of it nicely or not
                    procs = Process.GetProcessesByName(procName);
                }

                // Holds either the original two or more processes or whatever survived the quit
                // attempt; when empty, nothing is killed.
                foreach (Process sp in procs)
                {
                    //Now for the hard kill
                    try
                    {
                        // Failures are swallowed per process so the remaining ones are still
                        // killed.
                        sp.Kill();
                    }
                    catch (System.Exception ex)
                    {
                        //There wasn't anything to kill, instead of an ugly dialog about this, we'll just ignore the error
                        //it shouldn't come to this, just being safe.  The exception is expected if nothing was running. However, if this ever
                        //did happen somehow, we do still want to catch the exception and not proceed onward.  We will silently fail here.
                    }
                }
            }
            catch (System.Exception ex)
            {
                //Nothing to do here, errors are silently ignored
            }
        }
    }
}
