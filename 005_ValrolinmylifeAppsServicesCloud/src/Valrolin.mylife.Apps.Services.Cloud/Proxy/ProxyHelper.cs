/*
 * Builds the BasicHttpBinding that the sync service proxy hands to its client, with a 10 MB
 * message limit and 30-second timeouts.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    //*****************************************************************************

    // ReSharper disable once InconsistentNaming
    public class ProxyHelper
    {
        private const string DEFAULT_BINDING_NAME = "basicHttpBinding";
        /// <summary>
        /// MaxBufferSize and MaxReceivedMessageSize both get 10,485,760 bytes, so a larger response
        /// fails on receive.
        /// </summary>
        private const int DEFAULT_MAX_BUFFER_SIZE = 10*1024*1024; // 10 MB
        private const int DEFAULT_TIMEOUT_SECONDS = 30;

        public static BasicHttpBinding CreateBinding()
        {
            var result = new BasicHttpBinding
            {
                Name = DEFAULT_BINDING_NAME,
                MaxBufferSize = DEFAULT_MAX_BUFFER_SIZE,
                MaxReceivedMessageSize = DEFAULT_MAX_BUFFER_SIZE
            };

            // One 30-second TimeSpan is shared by the send, open and receive timeouts.
            var timeout = new TimeSpan(0, 0, DEFAULT_TIMEOUT_SECONDS);

            result.SendTimeout = timeout;
            result.OpenTimeout = timeout;
            result.ReceiveTimeout = timeout;
            return result;
        }
    }
}
