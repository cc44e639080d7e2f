/*
 * Tracks a device's connection state together with the patient it applies to, plus the device's
 * last reported local time. Every state change goes through SetConnectionState, which writes state
 * and patient id under one lock, so GetConnectionState returns a matching pair. A reported device
 * time is sorted into age buckets by how far it lies from the local clock. Callers set the public
 * flags and the NewEvents collection, which is searched for a patient's running events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public class cGarvoDorConnectionStateService : iGarvoDorConnectionStateService
    {
        private eConnectionState meConnectionState;
        /// <summary>
        /// Guards the state and patient id as a pair; both are read and written together only
        /// inside this lock.
        /// </summary>
        private object moPatientLock = new object();
        private Guid moPatientId;

        private DateTime moGarvodorDateTimeLocal;
        
        public Tuple<eConnectionState, Guid> GetConnectionState()
        {
            lock (moPatientLock)
            {
                return Tuple.Create(meConnectionState, moPatientId);
            }
        }

        private void SetConnectionState(eConnectionState peConnectionState, Guid poPatientId)
        {
            lock (moPatientLock)
            {
                meConnectionState = peConnectionState;
                moPatientId = poPatientId;
            }
            
        }

        
        public void SetDisconnected(Guid poPatientId)
        {
            SetConnectionState(eConnectionState.NotConnected, poPatientId);
        }

   
        public void SetYpospumpDateTime(DateTime poGarvodorDateTimeLocal, Guid poPatientId)
        {
                
                moGarvodorDateTimeLocal = poGarvodorDateTimeLocal;
                TimeSpan loOffset = DateTime.Now - poGarvodorDateTimeLocal;
                // Duration takes the absolute value, so a device clock ahead of or behind the
                // local clock counts the same; a time 30 minutes in the future gives 30 minutes
                // and lands in the middle bucket.
                TimeSpan loTimeDiff = loOffset.Duration();

                // Upper bounds are exclusive: exactly ten minutes falls to the next bucket,
                // exactly 24 hours to the last.
                if (loTimeDiff < TimeSpan.FromMinutes(10))
                {
                    SetConnectionState(eConnectionState.ConnectedLessThan5Min, poPatientId);
                }
                else if (loTimeDiff < TimeSpan.FromHours(24))
                {
                    SetConnectionState(eConnectionState.ConnectedBetween5MinAnd24h, poPatientId);
                }
                else
                {
                    SetConnectionState(eConnectionState.ConnectedMoreThan24h, poPatientId);
                }
      

        }

        public IEnumerable<aEvent> NewEvents { get; set; }
        public bool DoNotConnectPump { get; set; }
        public bool ForceConnectPump { get; set; }
        public bool CancelConnection { get; set; }

        public DateTime GarvoDorDateTimeLocal()
        {
            return moGarvodorDateTimeLocal;
        }

        public bool RunningFastBolusExists(Guid poPatientId)
        {
            // A null NewEvents yields false instead of throwing.
            return NewEvents?.Any(loEvent => loEvent.IsRunning && loEvent.PatientId==poPatientId && loEvent.EventTypeId == 5) ?? false;
        }

        public void SetConnectingState(Guid poPatientId, bool pbConnecting)
        {
            // Passing false leaves the current state and patient id unchanged.
            if (pbConnecting)
            {
                SetConnectionState(eConnectionState.Connecting, poPatientId);
            }
        }
    }
}
