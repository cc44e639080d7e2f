/*
 * A messenger message that carries a connection state and a version from its sender. Subscribers
 * read the two properties. The constructor fills them from its arguments and passes the sender on
 * to MvxMessage.
 */
using Valrolin.mylife.Apps.Services.DeviceImport;
using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core
{
    public class cBoundServiceStateMessage : MvxMessage
    {
        private eConnectionState leConnectionState;
        private eGarvoDorVersion garvodorVersion;

        public eGarvoDorVersion GarvoDorVersion
        {
            get;
            set;
        }

        public eConnectionState GarvoDorState
        {
            get;
            set;
        }

        /// <summary>
        /// Both values are set only here, though the public setters still allow changes later.
        /// </summary>
        public cBoundServiceStateMessage(object poSender, eConnectionState peGarvoDorState, eGarvoDorVersion peGarvoDorVersion) : base(poSender)
        {
            GarvoDorVersion = peGarvoDorVersion;
            GarvoDorState = peGarvoDorState;
        }
    }
}
