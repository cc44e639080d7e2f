using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Droid.Model;

namespace Valrolin.mylife.Apps.UI.Droid.Helper
{
    public static class cTimeslotExtensions
    {
        /// <summary>
        /// The time segment as an item of a target list.
        /// </summary>
        public static cTargetSegmentJava ToJavaObject(this iTimeslotValidateable poTimeslot)
        {
            return new cTargetSegmentJava { Id = poTimeslot.Id, FormattedtimeSpan = poTimeslot.FormattedTimeSpan, Value = poTimeslot.ValueFormatted };
        }
    }
}
