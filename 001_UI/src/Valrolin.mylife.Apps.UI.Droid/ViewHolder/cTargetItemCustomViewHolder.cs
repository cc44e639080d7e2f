using Android.Views;
using Android.Widget;

using Com.Telerik.Widget.List;

namespace Valrolin.mylife.Apps.UI.Droid.ViewHolder
{
    /// <summary>
    /// A time segment of a target list: its time span and its value.
    /// </summary>
    public class cTargetItemCustomViewHolder : ListViewHolder
    {
        public TextView SettingTargetFormattedTimeSpan;
        public TextView SettingsTargetValue;

        public cTargetItemCustomViewHolder(View poItemView) : base(poItemView)
        {
            SettingTargetFormattedTimeSpan = poItemView.FindViewById<TextView>(Resource.Id.SettingTargetFormattedTimeSpan);
            SettingsTargetValue = poItemView.FindViewById<TextView>(Resource.Id.SettingsTargetValue);
        }
    }
}
