/*
 * Shows blood-glucose statistics as a three-slice doughnut chart and lets the view model open a
 * from-to date range dialog. OnViewCreated builds the series once, with colours for the above,
 * within and below slices, and fills it straight away. RefreshChart then recomputes the view
 * model's statistics and replaces the series data with the list from GetStatisticsData. Refreshes
 * come from a cBGChartRefreshMessage on the messenger, from the first view creation and from a
 * confirmed custom date range. ValueBinding and DataEntity carry each percentage into the Java
 * list the chart reads.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Views;
using Com.Telerik.Widget.Chart.Engine.Databinding;
using Com.Telerik.Widget.Chart.Visualization.PieChart;
using Valrolin.mylife.Apps.UI.Core.Model;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    /// <summary>
    /// BG statistics page placed in frame_content of the main view model's activity with back stack
    /// enabled; Register gives it a fixed Java class name.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.frame_content, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cStatisticsBGView")]
    public class cStatisticsBGView : BaseFragment<cStatisticsBGViewModel>
    {
        /// <summary>
        /// Tag the date range dialog is shown under, so a dialog that already exists can be found
        /// and rewired instead of shown a second time.
        /// </summary>
        private const string DATE_AND_TIME_DIALOG_TAG = "Date to date dialog";
        /// <summary>
        /// Kept in a field because an MvvmCross messenger subscription lasts only as long as its
        /// token is referenced.
        /// </summary>
        private MvxSubscriptionToken token;
        private IMvxMessenger messenger;
        private RadPieChartView moChart;
        /// <summary>
        /// The single series added to moChart; RefreshChart reads it back as series 0.
        /// </summary>
        private DoughnutSeries loDoughnut;

        protected override int FragmentId => Resource.Layout.fragment_statistics_bg;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The view model invokes this delegate to open the date picker; it is wired in
            // OnCreate, before the view exists.
            ViewModel.DisplayPopup = DisplayCustomDatePicker;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);

                messenger = Mvx.Resolve<IMvxMessenger>();
                // Every published cBGChartRefreshMessage, such as the one cStatisticsView sends
                // when this page is selected, runs RefreshChart.
                token = messenger.Subscribe<cBGChartRefreshMessage>(RefreshChart);

                moChart = view.FindViewById<RadPieChartView>(Resource.Id.highChart);
                loDoughnut = new DoughnutSeries();

                // Styles are listed high, within, low, the same order in which GetStatisticsData
                // adds the above, within and below percentages.
                var styles = new List<SliceStyle>();
                SliceStyle style1 = new SliceStyle();
                var color = Android.Support.V4.Content.ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.cChartBGHigh);
                style1.FillColor = color;
                style1.StrokeColor = color;
                style1.ArcColor = color;
                styles.Add(style1);
                SliceStyle style2 = new SliceStyle();
                var color2 = Android.Support.V4.Content.ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.cChartBGWithin);
                style2.FillColor = color2;
                style2.StrokeColor = color2;
                style2.ArcColor = color2;
                styles.Add(style2);
                SliceStyle style3 = new SliceStyle();
                var color3 = Android.Support.V4.Content.ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.cChartBGLow);
                style3.FillColor = color3;
                style3.StrokeColor = color3;
                style3.ArcColor = color3;
                styles.Add(style3);

                loDoughnut.SliceStyles = styles;
                // Makes the chart take each point's value from a DataEntity.
                loDoughnut.ValueBinding = new ValueBinding();
                loDoughnut.ShowLabels = true;

                moChart.Series.Add(loDoughnut);

                // First fill is done directly here, without waiting for a message.
                RefreshChart(new cBGChartRefreshMessage(this, false));

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Async void so it can serve as a messenger callback; the message content is not read. It
        /// awaits the view model's recalculation before the percentages are read.
        /// </summary>
        private async void RefreshChart(cBGChartRefreshMessage obj)
        {
            try
            {
                await ViewModel.CalculateStatistics();

                // Series 0 is the one added in OnViewCreated; its whole data list is replaced.
                loDoughnut = moChart.Series.Get(0) as DoughnutSeries;
                if (loDoughnut != null)
                {
                    loDoughnut.Data = GetStatisticsData();
                }
                else
                {
                    loDoughnut.ValueBinding = new ValueBinding();
                    loDoughnut.ShowLabels = true;
                    loDoughnut.Data = GetStatisticsData();
                    moChart.Series.Add(loDoughnut);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Builds three DataEntity points in the order above, within, below; e.g. AbovePercent 20,
        /// WithinPercent 70 and BelowPercent 10 give slices 20, 70 and 10. With TotalReading 0 or
        /// less the list is empty and the chart shows no slices.
        /// </summary>
        private Java.Util.ArrayList GetStatisticsData()
        {
            var list = new Java.Util.ArrayList();
            if (ViewModel.TotalReading > 0)
            {
                var data = new DataEntity();
                data.value = (double)ViewModel.AbovePercent;
                list.Add(data);

                data = new DataEntity();
                data.value = (double)ViewModel.WithinPercent;
                list.Add(data);

                data = new DataEntity();
                data.value = (double)ViewModel.BelowPercent;
                list.Add(data);

            }
            return list;
        }

        /// <summary>
        /// Reuses a dialog already registered under the tag, giving it this fragment's callback and
        /// the DateToDate view model; otherwise creates and shows a new one.
        /// </summary>
        private void DisplayCustomDatePicker()
        {
            cDateToDateFragment loDateAndTimePickerFragment = (cDateToDateFragment)FragmentManager.FindFragmentByTag(DATE_AND_TIME_DIALOG_TAG);
            if (loDateAndTimePickerFragment != null)
            {
                loDateAndTimePickerFragment.DateSelected = CustomDateSelected;
                loDateAndTimePickerFragment.ViewModel = ViewModel.DateToDate;
            }
            else
            {
                loDateAndTimePickerFragment = new cDateToDateFragment();
                loDateAndTimePickerFragment.DateSelected = CustomDateSelected;
                loDateAndTimePickerFragment.ViewModel = ViewModel.DateToDate;

                loDateAndTimePickerFragment.Show(FragmentManager, DATE_AND_TIME_DIALOG_TAG);
            }
        }

        private void CustomDateSelected()
        {
            // Widens the picked dates to whole days, from midnight of From up to one second before
            // the day after To; e.g. To of 5 March 14:00 becomes 5 March 23:59:59.
            ViewModel.SelectedTimeFrame.Set(ViewModel.DateToDate.From.Date, ViewModel.DateToDate.To.Date.AddDays(1).AddSeconds(-1));

            // Assigns null and then a clone, so SelectedTimeFrame receives a new instance instead
            // of keeping the one just changed in place.
            cTimeFrame timeFrame = ViewModel.SelectedTimeFrame.Clone();
            ViewModel.SelectedTimeFrame = null;
            ViewModel.SelectedTimeFrame = timeFrame;

            // Recomputes with the new range at once, without a message.
            RefreshChart(new cBGChartRefreshMessage(this, false));
        }

        /// <summary>
        /// Chart binding that casts each item to DataEntity and returns its value, converted to a
        /// Java object; any other item type throws InvalidCastException.
        /// </summary>
        public class ValueBinding : DataPointBinding
        {
            public override Java.Lang.Object GetValue(Java.Lang.Object p0)
            {
                var dataEntity = (DataEntity)p0;
                return dataEntity.value;
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so instances can be stored in a Java.Util.ArrayList and
        /// handed to the chart.
        /// </summary>
        public class DataEntity : Java.Lang.Object
        {
            public double value;
        }

    }
}
