using System;

namespace Valrolin.mylife.Apps.UI.Droid.Model
{
    /// <summary>
    /// A time segment of a target (blood glucose, insulin to carbs, correction factor) as an item of a target list.
    /// </summary>
    public class cTargetSegmentJava : Java.Lang.Object
    {
        public Guid Id { get; set; }

        public string FormattedtimeSpan { get; set; }

        public string Value { get; set; }
    }
}
