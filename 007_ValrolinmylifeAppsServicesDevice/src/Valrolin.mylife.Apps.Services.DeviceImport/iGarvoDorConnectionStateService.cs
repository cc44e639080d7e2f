/*
 * Tracks a patient's pump connection: its state with the patient Id, connect and disconnect
 * transitions, newly read events and the pump's local clock. It also holds flags that block, force
 * or cancel a connection.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public enum eConnectionState
    {
        /// <summary>
        /// The connected states are split by how long the connection has existed.
        /// </summary>
        NotConnected, ConnectedLessThan5Min, ConnectedBetween5MinAnd24h, ConnectedMoreThan24h, Connecting
    }

    public interface iGarvoDorConnectionStateService
    {
        Tuple<eConnectionState, Guid> GetConnectionState();
        bool RunningFastBolusExists(Guid poPatientId);
        IEnumerable<aEvent> NewEvents { get; set; }
        void SetDisconnected(Guid poPatientId);
        bool DoNotConnectPump { get; set; }
        bool ForceConnectPump { get; set; }
        bool CancelConnection { get; set; }
        void SetYpospumpDateTime(DateTime poGarvodorDateTimeLocal, Guid poPatientId);
        void SetConnectingState(Guid poPatientId, bool pbConnecting);
        DateTime GarvoDorDateTimeLocal();
    }
}
