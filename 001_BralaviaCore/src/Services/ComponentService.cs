/*
 * Hosts a common service inside a console process: it validates a component configuration,
 * initialises the common service with it, starts that service on a background task and, if
 * enabled, registers a Windows console control handler. Initialise is the only entry point that
 * sets Configuration and starts anything. The close handler and Dispose both end by disposing the
 * common service, so a console close, Ctrl+C or logoff shuts it down.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Bralavia.Core.Interfaces.Services;
using Bralavia.Core.Services.Dtos;
using Bralavia.Core.Services.Enums;

namespace Bralavia.Core.Services
{
    public class ComponentService : IComponentService
    {
        #region [Properties]
        protected ComponentServiceConfigurationDto Configuration { get; set; }
        public ICommonService CommonService { get; set; }
        #endregion

        #region [Members]
        private EventHandler _handler;
        private Task _commonServiceStartTask;
        #endregion

        #region [Public Methods]
        /// <summary>
        /// Close Handler
        /// </summary>
        /// <param name="sig"></param>
        /// <returns></returns>
        public virtual bool CloseHandler(CtrlType sig)
        {
            if (Configuration.Logger != null)
                Configuration.Logger.Message("Detect close handler type:" + Enum.GetName(typeof(CtrlType), sig));

            if (CommonService != null)
                CommonService.Dispose();

            // Returning true tells Windows the signal was handled, so handlers registered earlier
            // are not run.
            return true;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="componentService"></param>
        public ComponentService(ICommonService componentService)
        {
            CommonService = componentService;
        }

        /// <summary>
        /// Initialise Service
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public bool Initialise(ComponentServiceConfigurationDto configuration)
        {
            // Validate either throws or returns true, so a false result can only come from
            // CommonService.Initialise below.
            var result = Validate(configuration);
            if (result)
            {
                Configuration = configuration;
                result = CommonService.Initialise(Configuration);

                if (result)
                {
                    // Start does not wait for the common service to start, and its boolean result
                    // never affects what Initialise returns.
                    Start();

                    if (Configuration.EnableCloseHandler)
                    {
                        //Add close listener.
                        _handler += new EventHandler(CloseHandler);
                        // The handler is kept in the _handler field, so the delegate stays
                        // reachable for as long as this instance is while Windows holds it.
                        SetConsoleCtrlHandler(_handler, true);
                    }

                }
            }

            return result;
        }
        #endregion

        #region [Private Methods]
        /// <summary>
        /// Start
        /// </summary>
        private void Start()
        {
            _commonServiceStartTask = new Task(() => CommonService.Start());
            _commonServiceStartTask.Start();
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        private bool Validate(ComponentServiceConfigurationDto configuration)
        {

            // Each missing setting raises an exception naming it rather than making Initialise
            // return false.
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            if (configuration.Logger == null)
                throw new ArgumentNullException("Logger");

            if (configuration.Connection == null)
                throw new ArgumentNullException("Connection");

            if (configuration.Connection != null && String.IsNullOrEmpty(configuration.Connection.LocalIP))
                throw new ArgumentException("LocalIP is null or empty");

            if (CommonService == null)
                throw new ArgumentNullException("CommonService");

            return true;
        }
        #endregion

        #region [Dispose]
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (CommonService != null)
                CommonService.Dispose();
        }
        #endregion

        #region [Close Handler]
        [DllImport("Kernel32")]
        private static extern bool SetConsoleCtrlHandler(EventHandler handler, bool add);
        /// <summary>
        /// Nested delegate matching the Windows handler routine; inside this class it hides
        /// System.EventHandler, so _handler uses this signature.
        /// </summary>
        private delegate bool EventHandler(CtrlType sig);
        #endregion
    }
}
