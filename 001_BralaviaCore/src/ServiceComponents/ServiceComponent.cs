using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Bralavia.Core.Services.Enums;
using Bralavia.Core.Helpers;
using Bralavia.Core.Interfaces;
using Bralavia.Core.Interfaces.ServiceComponent;
using Bralavia.Core.Interfaces.Services;

namespace Bralavia.Core.ServiceComponents
{
    /// <summary>
    /// Class for base implementation for service components.
    /// </summary>   
    public abstract class ServiceComponent : IServiceComponent
    {
        /// <summary>
        /// Must match the native HandlerRoutine signature. It receives the control type and returns
        /// true when the signal is handled.
        /// </summary>
        private delegate bool EventHandler(CtrlType sig);

        /// <summary>
        /// Delegate for assign a handler for closing signal
        /// </summary>
        /// <param name="sig">Type of signal detected </param>
        /// <returns>True(Do not close component) | False(Close component)</returns>
        public delegate bool OnCloseHandlerDelegate(CtrlType sig);

        /// <summary>
        /// Import the SetConsoleCtrlHandler function from the KERNEL32 dll. 
        /// This function adds or removes an application-defined HandlerRoutine
        /// function from the list of handler functions for the calling process
        /// </summary>       
        [DllImport("Kernel32", EntryPoint = "SetConsoleCtrlHandler")]
        private static extern bool SetConsoleCtrlHandler(EventHandler handler, bool add);

        /// <summary>
        /// The handler registered for the console close signals.
        /// </summary>
        private EventHandler _handler;

        /// <summary>
        /// The common service related to the current ServiceComponent.
        /// </summary>
        public IService CommonService { get; set; }

        /// <summary>
        /// Configuration settings for evaluate to run the service component or not.
        /// </summary>
        protected IServiceComponentConfiguration Configuration { get; set; }

        /// <summary>
        /// Execute the current ServiceComponent
        /// Should be implemented into the ServiceComponent
        /// </summary>
        public abstract bool Execute();

        /// <summary>
        /// Handler method to bind to CloseHandler event
        /// </summary>
        /// <param name="sig">Type of signal detected</param>
        /// <returns>True(Do not close component) | False(Close component)</returns>
        public virtual bool CloseHandler(CtrlType sig){
            if (Configuration.Logger !=null) 
            {
                Configuration.Logger.Message("Detect close handler type:" + Enum.GetName(typeof(CtrlType), sig));             
            }
            
            // Returning true marks the signal as handled. For Ctrl+C and Ctrl+Break the process
            // keeps running, and for close, logoff and shutdown the system still ends it. This
            // handler runs on a system-created thread.
            if (CommonService != null)
            {
                CommonService.Dispose();
            }
            
            return true;
        }

        /// <summary>
        /// Create a new instance of the ServiceComponent.
        /// </summary>
        /// <param name="componentService">The common service for current component</param>
        public ServiceComponent(IService componentService)
        {
            // Null is accepted here. Initialise rejects it through Validate.
            CommonService = componentService;
        }


        /// <summary>
        /// Validate the configuration for the service component and initialise all internal things.
        /// </summary>
        /// <param name="configuration">Configuration settings for initialise all resources.</param>
        /// <returns>True(Validated success) | False(Validated error)</returns>     
        public bool Initialise(IServiceComponentConfiguration configuration)
        {

            // Validate throws rather than returning false, so false can only come from
            // CommonService.Initialise. Configuration is stored only after validation passes.
            var validationResult = Validate(configuration);
            if (validationResult)
            {
                Configuration = configuration;
                validationResult = CommonService.Initialise(Configuration);
                if ((validationResult) && (Configuration.EnableCloseHandler))
                {
                    //Register the handler closing
                    _handler += CloseHandler;
                    // The delegate is kept in a field so it stays reachable. Native code holds
                    // only a function pointer, and a collected delegate would fail when the signal
                    // arrives.
                    SetConsoleCtrlHandler(_handler, true);
                }
            }
            return validationResult;
        }

        /// <summary>
        /// Start a ServiceComponent by calling Execute method.
        /// </summary>
        /// <returns>True(Started) | False(not started)</returns>
        public bool Start()
        {
            // Requires a successful Initialise, because Configuration is dereferenced here before
            // the try.
            Configuration.Logger.Message("Enter ComponentService.Start");
            var result = true;
            // The result only reflects scheduling. Execute runs on a pool thread, and its return
            // value and exceptions are not observed here.
            try
            {
                // Runs the component in a new task.
                Task.Factory.StartNew(() => { return Execute(); });

                // Watches the owner process in a new task.
                if (Configuration.OwnerProcessId > 0)
                {                   
                    // An owner PID of 0 or below disables the watcher.
                    Task.Factory.StartNew(() => { CheckOwnerProcess(); }
                    );                   
                }                
            }
            catch (Exception)
            {
                result = false;
            }

            Configuration.Logger.Message("Leave ComponentService.Start - result:{0}", result);

            return result;
        }

        /// <summary>
        /// Checks periodically if the owner process is alive.
        /// if not exist, then close service.
        /// </summary>
        private void CheckOwnerProcess()
        {
            // Polls every CheckForOwnerServiceTimeOut seconds; for example, 5 waits 5000 ms. When
            // the owner is gone, the whole process exits with code -1 without running Dispose.
            Configuration.Logger.Message("Enter Component.{0}.CheckOwnerProcess - Owner Process PID:{1}", Configuration.Connection.ServiceName, Configuration.OwnerProcessId);
            while (true)
            {
                Configuration.Logger.Debug("Check IsAlive owner process with PID:[{0}]", Configuration.OwnerProcessId);
                if (!ProcessHelper.IsAlive(Configuration.OwnerProcessId))
                {
                    Configuration.Logger.Message("Owner process with PID:[{0}] not exist or exited. exit current process.", Configuration.OwnerProcessId);
                    Environment.Exit(-1);
                }

                Task.Delay(Configuration.CheckForOwnerServiceTimeOut * 1000).Wait();
            }
        }       

        /// <summary>
        /// Validate the ServiceComponent for properly Initialisation
        /// Validate the required properties for the configuration.
        /// </summary>
        /// <param name="configuration">Configuration for the service component.</param>
        /// <returns>True(Validation success) | False(Validation error)</returns>       
        private bool Validate(IServiceComponentConfiguration configuration)
        {
            
            // Checks run in this order, and the first failure throws. When the method returns, the
            // result is always true.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            if (configuration.Logger == null)
            {
                throw new ArgumentNullException("Logger");
            }
            if (configuration.Connection == null)
            {
                throw new ArgumentNullException("Connection");
            }
            if (configuration.Connection != null && String.IsNullOrEmpty(configuration.Connection.LocalIP))
            {
                throw new ArgumentException("LocalIP is null or empty");
            }
            if (CommonService == null)
            {
                throw new ArgumentNullException("CommonService");
            }

            return true;
        }

        public void Dispose()
        {
            //Dispose all resource related to the CommonService.
            if (CommonService != null)
            {
                CommonService.Dispose();
            }

        }
    }
}
