/*
 * Holds the outcome of one device import: a result code, version, patient, new events and a time
 * difference in seconds, from which it derives the connection state and whether a fast bolus is
 * running. Only ImportResult and TimeDifferenceInSeconds are publicly settable; the other data is
 * set inside the assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public class cImportResult
    {
        public eImportResult ImportResult { get; set; }

        public eGarvoDorVersion GarvodorVersion { get; internal set; }

        public IEnumerable<aEvent> NewEvents { get; internal set; }

        public Guid PatientId { get; internal set; }

        public long TimeDifferenceInSeconds { get; set; }

        public cImportResult( eImportResult peImportResult)
        {
            ImportResult = peImportResult;
        }

        public enum eConnectionStatus
        {
            NotConnected,
            ConnectedLessThan5Min,
            ConnectedBetween5MinAnd24h,
            ConnectedMoreThan24h,
            Connecting
        }

        
        public bool IsConnected 
        { 
            get 
            {
                // Success is the only result counted as connected, so every other result maps to
                // NotConnected below.
                return ImportResult == eImportResult.Success;
            } 
        }

        /// <summary>
        /// Buckets by TimeDifferenceInSeconds with strict less-than bounds: 299 gives
        /// ConnectedLessThan5Min, 300 gives ConnectedBetween5MinAnd24h, and 86400 gives
        /// ConnectedMoreThan24h; negative values land in the first bucket. Connecting is never
        /// returned here.
        /// </summary>
        public eConnectionStatus ConnectionStatus 
        { 
            get 
            {
                if (IsConnected)
                {
                    if (TimeDifferenceInSeconds < 5 * 60)
                    {
                        return eConnectionStatus.ConnectedLessThan5Min;
                    }
                    if (TimeDifferenceInSeconds < 24 * 60 * 60)
                    {
                        return eConnectionStatus.ConnectedBetween5MinAnd24h;
                    }
                    else
                    {
                        return eConnectionStatus.ConnectedMoreThan24h;
                    }
                }
                else
                {
                    return eConnectionStatus.NotConnected;
                }
            } 
        }

        

        public bool RunningFastBolusExists
        {
            get
            {
                // A null event list counts as no running fast bolus.
                if (NewEvents != null)
                {
                    return NewEvents.Any(loEvent => loEvent.IsRunning && loEvent.EventTypeId == (int)eEventType.BolusFast);
                }

                return false;
            }
        }

    }
}
