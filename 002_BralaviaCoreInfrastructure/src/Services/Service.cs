/*
 * Runs a configured service's lifecycle. Initialise stores the configuration, initialises its
 * connection and launches Start on a background task, and Start reports status through
 * ServiceStatus using a shared stop event. Stop is reached only through disposal: it publishes
 * STOPPING and STOPPED statuses and signals that event. Initialise must run first, because Start,
 * Stop and disposal all read the stored configuration.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Bralavia.CommonExtended;
using Bralavia.Core.Interfaces.Services;

namespace Bralavia.Core.Infrastructure.Services
{
    public class Service : IService, IDisposable
    {
        #region members private

        /// <summary>
        /// Guards Dispose so that Stop runs at most once per instance.
        /// </summary>
        private bool disposed;
        private IServiceConfiguration Configuration;
        /// <summary>
        /// Passed to every ServiceStatus call. The constructor sets it to false and nothing else in
        /// this class changes it.
        /// </summary>
        private Boolean _standBy;
        /// <summary>
        /// Shared between Start and Stop. It is created unsignalled, and as a manual-reset event it
        /// stays signalled once Stop sets it, because nothing here resets it.
        /// </summary>
        private ManualResetEvent _stopEvent;
        #endregion
        #region constructor

        public Service()
        {
            _stopEvent = new ManualResetEvent(false);
            _standBy = false;
        }
        #endregion

        #region IDisposable

        ~Service()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only Initialise sets Configuration, so an instance that was never initialised
                // disposes without calling Stop.
                if (Configuration != null)
                {
                    Stop();
                }
                disposed = true;
            }
        }
        #endregion
        #region IService
        /// <summary>
        /// Returns true once the connection is initialised and the start task is launched. Start
        /// runs asynchronously and its own result is discarded, so true does not mean the service
        /// started.
        /// </summary>
        public bool Initialise(IServiceConfiguration configuration)
        {
            bool result = true;
            try
            {
                this.Configuration = configuration;
                this.Configuration.Connection.Initialize();

                this.Configuration.Logger.Message("CommonService.Initialized");

                Task t = new Task(() =>
                {
                    this.Start();
                });
               
                t.Start();
            }
            catch (Exception ex)
            {
                this.Configuration.Logger.Exception(ex);
                result =  false;
            }
            return result;
        }
        #endregion

        #region member private
        private bool Start()
        {
            this.Configuration.Logger.Message("Start CommoService: ServiceName {0}", this.Configuration.Connection.ServiceName);
            bool result = true;

            try
            {
                // RunningService is reached only when InitService returns true. Otherwise Start
                // returns true without doing anything more.
                if (ServiceStatus.InitService(_stopEvent, this.Configuration.Connection.ServiceName, this.Configuration.Connection.LocalIP,
                                                                                                               _standBy,
                                                                                                               this.Configuration.Connection.Version))
                {

                    ServiceStatus.RunningService(_stopEvent, this.Configuration.Connection.ServiceName, this.Configuration.Connection.LocalIP,
                                                                                                       _standBy,
                                                                                                       this.Configuration.Connection.Version);
                }

            }
            catch (Exception ex)
            {
                this.Configuration.Logger.Exception(ex);
                result = false;
            }

            return result;

        }

        private bool Stop()
        {
            bool result = true;

            try
            {
                this.Configuration.Logger.Message("Stopping Service: ServiceName {0}", this.Configuration.Connection.ServiceName);
                ServiceStatus.SetServiceStatus(this.Configuration.Connection.ServiceName, this.Configuration.Connection.LocalIP, _standBy,
                                                                                    this.Configuration.Connection.Version, "STOPPING");

                // Signals the stop event, so the running wait started by Start ends.
                _stopEvent.Set();
                // Together with the second 500 ms pause, this makes Stop block for about one
                // second before returning.
                Thread.Sleep(500);

                this.Configuration.Logger.Message("Stopped Service: ServiceName {0}", this.Configuration.Connection.ServiceName);
                ServiceStatus.SetServiceStatus(this.Configuration.Connection.ServiceName, this.Configuration.Connection.LocalIP, _standBy,
                                                                                      this.Configuration.Connection.Version, "STOPPED");
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                this.Configuration.Logger.Exception(ex);
                result = false;
            }

            return result;
        }
        #endregion

    }
}
