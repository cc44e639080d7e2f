namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Threading.Tasks;

    /// <summary>The cBaseProxy is the base class for all proxies.</summary>
    public abstract class cBaseProxy
    {
        /// <summary>Gets or sets the service host address.</summary>
        protected string ServiceHostAddress { get; set; }

        /// <summary>Gets or sets the service host path.</summary>
        protected string ServiceHostPath { get; set; }

        /// <summary>Gets or sets the endpoint.</summary>
        protected EndpointAddress Endpoint { get; set; }

        /// <summary>
        /// Prevents a default instance of the <see cref="cBaseProxy"/> class from being created.
        /// The private ctor
        /// </summary>
        private cBaseProxy()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="cBaseProxy"/> class.
        /// </summary>
        /// <param name="ptServiceHostAddress">The service host address.</param>
        /// <param name="ptServiceHostPath">The service host path.</param>
        public cBaseProxy(string ptServiceHostAddress, string ptServiceHostPath)
        {
            this.ServiceHostAddress = ptServiceHostAddress;
            this.ServiceHostPath = ptServiceHostPath;
        }

        /// <summary>Initializes the ServiceClient with the given endpoint address.</summary>
        public virtual void Init()
        {
            var loHostUri = new Uri(this.ServiceHostAddress);
            var loCompleteServiceHostUrl = new Uri( loHostUri, this.ServiceHostPath);
            this.Endpoint = new EndpointAddress(loCompleteServiceHostUrl);
        }

        /// <summary>
        /// Switches the host address for the proxy and re-initializes the Endpoint and the ServiceClient.
        /// </summary>
        /// <param name="poNewHostAddress">The new host address.</param>
        public void SwitchHostAddress(string poNewHostAddress)
        {
            this.ServiceHostAddress = poNewHostAddress;
            this.Init();
        }

        /// <summary>Calls a web method of the service.</summary>
        /// <typeparam name="TResult">The type of the web method result.</typeparam>
        /// <typeparam name="TEventArgs">The type of the event arguments.</typeparam>
        /// <param name="beginWebMethod">The call for the web service method, with the user state that tells its completion from another's.</param>
        /// <param name="resultSelector">The expression to get the result of the method.</param>
        /// <param name="registerCompletedHandler">The action for adding an event to a pending request.</param>
        /// <param name="unregisterCompletedHandler">The action or removing an event to a finished request.</param>
        /// <returns>A Task with the generic result of this method.</returns>
        protected Task<TResult> CallWebMethod<TResult, TEventArgs>(Action<object> beginWebMethod, Func<TEventArgs, TResult> resultSelector, Action<EventHandler<TEventArgs>> registerCompletedHandler, Action<EventHandler<TEventArgs>> unregisterCompletedHandler) 
                                                                    where TEventArgs : AsyncCompletedEventArgs
        {
            var loTaskSource = new TaskCompletionSource<TResult>();

            EventHandler<TEventArgs> loHandler = (poSender, poArguments) =>
            {
                if (poArguments.UserState != loTaskSource)
                {
                    return;
                }
                else if (poArguments.Error != null)
                {
                    loTaskSource.TrySetException(poArguments.Error);
                }
                else if (poArguments.Cancelled)
                {
                    loTaskSource.TrySetCanceled();
                }
                else
                {
                    loTaskSource.TrySetResult(resultSelector(poArguments));
                }
            };

            registerCompletedHandler(loHandler);

            beginWebMethod(loTaskSource);

            var loTask = loTaskSource.Task;
            loTask.ContinueWith((t) => { unregisterCompletedHandler(loHandler); return t.Result; });

            return loTask;
        }
    }
}
