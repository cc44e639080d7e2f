using Android.Content;
using Android.Widget;

namespace Valrolin.mylife.Apps.UI.Droid.Controls
{
    /// <summary>
    /// The text label the day statistic writes beside its vertical axis (the blood glucose unit).
    /// </summary>
    public class VerticalTextView : TextView
    {
        public VerticalTextView(Context poContext) : base(poContext)
        {
        }
    }
}
