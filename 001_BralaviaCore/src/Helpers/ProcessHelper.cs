using System.Diagnostics;

namespace Bralavia.Core.Helpers
{
    public static class ProcessHelper
    {
        /// <summary>
        /// Check if exists a process with the PID and is alive.
        /// </summary>
        /// <param name="pId">PID of the process</param>
        /// <returns>True(yes) | False(No)</returns>
        public static bool IsAlive(int pId)
        {
            // GetProcessById throws when no process has this id. That case counts as not alive.
            Process process = null;

            try
            {
                process = Process.GetProcessById(pId);
            }
            catch (System.Exception)
            {
                process = null;
            }

            // using accepts null. When not null, the Process handle is released after the check.
            using (process)
            {
                return IsAlive(process);
            }

        }

        /// <summary>
        /// Check if the current process is alive.
        /// </summary>
        /// <param name="process">Process to evaluate</param>
        /// <returns>True(yes) | False(No)</returns>
        public static bool IsAlive(Process process)
        {
            // A null process counts as not alive.
            return process != null && !process.HasExited;
        }

    }
}
