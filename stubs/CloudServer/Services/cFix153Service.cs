// Stand-in mylife cloud: the Fix153 service (IMylifeFix153Service): a complete sync is required when the events the
// server holds for the patient don't reach back to the month of the app's oldest event.
using System;
using System.Linq;

namespace Valrolin.mylife.CloudServer
{
    public class cFix153Service
    {
        private readonly cCloudState moState;

        public cFix153Service(cCloudState poState)
        {
            moState = poState;
        }

        public bool IsCompleteSyncRequired(Guid patientId, DateTime pdtOldestEventDateTimeUTC, string authToken)
        {
            moState.OwnPatient(patientId, authToken);
            string ltOldestMonth = pdtOldestEventDateTimeUTC.ToString("yyyyMM");
            return !moState.EventMonths(patientId).Any(m => string.CompareOrdinal(m, ltOldestMonth) <= 0);
        }
    }
}
