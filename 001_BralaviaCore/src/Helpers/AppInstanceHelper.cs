/*
 * Tells whether another process with the same application name already holds a named system mutex,
 * and turns command-line switches into status codes. The first IsRunning call creates the mutex
 * and asks for ownership. Later calls reuse that answer, and Dispose releases ownership and drops
 * the mutex.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Helpers
{
    public sealed class AppInstanceHelper : IAppInstance
    {
        public string AppName { get; internal set; }

        private Mutex _mutex;

        private bool _ownsMutex;

        public AppInstanceHelper()
        {
            AppName = GetUniqueName();
        }

        public AppInstanceHelper(string appName)
        {
            AppName = appName;
        }

        public bool IsRunning()
        {
            if (_mutex == null)
            {
                // createdNew is true only when no other process has this name open; this process
                // then owns the mutex and reports that nothing else is running.
                _mutex = new Mutex(true, "AppInstance_" + AppName, out var createdNew);
                _ownsMutex = createdNew;

                return !createdNew;
            }

            return !_ownsMutex;
        }

        public void Dispose()
        {
            if (_mutex != null)
            {
                // ReleaseMutex must run on the thread that acquired the mutex, so Dispose belongs
                // on the thread that first called IsRunning.
                if (_ownsMutex)
                {
                    _mutex.ReleaseMutex();
                }
                _ownsMutex = false;
                _mutex.Dispose();
                _mutex = null;
            }
        }

        private string GetUniqueName()
        {
            try
            {
                // When the entry assembly can't be read, for example because it is null, the
                // process name is used instead.
                return Assembly.GetEntryAssembly().GetName().Name;
            }
            catch
            {
                return Process.GetCurrentProcess().ProcessName;
            }
        }

        /// <summary>
        /// Returns 1 when another instance runs during a critical process, 2 when it runs and can
        /// be stopped, 3 for /CanStop with nothing running, 100 when running without /CanStop, and
        /// otherwise 0 with an empty message.
        /// </summary>
        public int CheckParameters(string[] args, out string message)
        {
            if (ParameterHelper.Contains(args, "/CanStop"))
            {
                if (IsRunning())
                {
                    if (SharedProcessHelper.OnCritical())
                    {
                        message = "A critical process is running, so application can not stopped.";
                        return 1;
                    }
                    message = "Application can be stopped.";
                    return 2;
                }

                message = "Application is not running.";
                return 3;
            }

            if (IsRunning())
            {
                message = "Application is running.";
                return 100;
            }

            message = "";
            return 0;
        }
    }
}
