using System.Threading;

namespace Bralavia.Core.Helpers
{
    /// <summary>
    /// A critical section shared by the processes of this machine: a process is in it while it
    /// holds the named mutex "Global\BralaviaCriticalProcess".
    /// </summary>
    public static class SharedProcessHelper
    {
        /// <summary>
        /// Says whether another owner holds the critical section right now.
        /// </summary>
        public static bool OnCritical()
        {
            using (var mutex = new Mutex(false, @"Global\BralaviaCriticalProcess"))
            {
                bool acquired;
                try
                {
                    acquired = mutex.WaitOne(0);
                }
                catch (AbandonedMutexException)
                {
                    // The last owner ended without releasing it, so nobody holds it now.
                    acquired = true;
                }

                if (acquired)
                {
                    mutex.ReleaseMutex();
                }

                return !acquired;
            }
        }
    }
}
