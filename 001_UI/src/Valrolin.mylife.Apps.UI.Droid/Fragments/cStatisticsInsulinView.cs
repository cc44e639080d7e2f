/*
 * Shows the basal and bolus split of insulin as a two-slice doughnut chart, with the same date
 * range dialog wiring as the BG page. OnViewCreated creates the styled series but fills in no
 * data. The chart gets values only when RefreshChart runs, either on a cInsulinChartRefreshMessage
 * or after a custom range is picked. RefreshChart awaits the view model's recalculation and, when
 * the message asks for it, tells the view model to reload on its next calculation. It then swaps
 * in the list from getData.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.Messages;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using System;
using System.Collections.Generic;
using Com.Telerik.Widget.Chart.Engine.Databinding;
using Com.Telerik.Widget.Chart.Visualization.PieChart;
using Java.Util;
using Valrolin.mylife.Apps.UI.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Android.Support.V4.Content;


namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    /// <summary>
    /// Insulin statistics page placed in frame_content of the main view model's activity,
    /// registered under a fixed Java class name.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.frame_content, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cStatisticsInsulinView")]
    public class cStatisticsInsulinView : BaseFragment<cStatisticsInsulinViewModel>
    {
        /// <summary>
        /// Held in a field because the messenger subscription lasts only as long as this token is
        /// referenced.
        /// </summary>
        private MvxSubscriptionToken token;
        private IMvxMessenger messenger;
        private RadPieChartView moChart;
        private DoughnutSeries loDoughnut;
        /// <summary>
        /// Differs from the BG page's tag, so each page looks up only its own date dialog.
        /// </summary>
        private const string mtDateAndTimeDialogTag = "Date to date dialog Insulin";

        protected override int FragmentId => Resource.Layout.fragment_statistics_insulin;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Lets the view model open the date range dialog through DisplayCustomDatePicker.
            ViewModel.DisplayPopup = DisplayCustomDatePicker;
        }

        /// <summary>
        /// An existing dialog under this tag is only rewired to this fragment's callback and view
        /// model; otherwise a new one is created and shown.
        /// </summary>
        private void DisplayCustomDatePicker()
        {
            cDateToDateFragment loDateAndTimePickerFragment = (cDateToDateFragment)FragmentManager.FindFragmentByTag(mtDateAndTimeDialogTag);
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

                loDateAndTimePickerFragment.Show(FragmentManager, mtDateAndTimeDialogTag);
            }
        }

        private void CustomDateSelected()
        {
            // Expands the chosen dates to full days; e.g. From 1 March 09:30 and To 3 March become
            // 1 March 00:00:00 to 3 March 23:59:59.
            ViewModel.SelectedTimeFrame.Set(ViewModel.DateToDate.From.Date, ViewModel.DateToDate.To.Date.AddDays(1).AddSeconds(-1));
            // Assigning null and then a clone hands SelectedTimeFrame a new instance rather than
            // the one just mutated.
            cTimeFrame timeFrame = ViewModel.SelectedTimeFrame.Clone();
            ViewModel.SelectedTimeFrame = null;
            ViewModel.SelectedTimeFrame = timeFrame;

            // Refreshes directly with ReloadNow false, so no reload request goes to the view
            // model.
            RefreshChart(new cInsulinChartRefreshMessage(this, false));
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            messenger = Mvx.Resolve<IMvxMessenger>();
            // Only this message type runs RefreshChart; OnViewCreated makes no first call, so the
            // chart stays empty until one arrives.
            token = messenger.Subscribe<cInsulinChartRefreshMessage>(RefreshChart);

            moChart = view.FindViewById<RadPieChartView>(Resource.Id.chart1);
            loDoughnut = new DoughnutSeries();

            // The first style colours the basal slice and the second the bolus slice, matching the
            // order in getData.
            List<SliceStyle> styles = new List<SliceStyle>();
            SliceStyle style1 = new SliceStyle();
            var color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.cBasalColorGradientLight);
            style1.FillColor = color;
            style1.StrokeColor = color;
            style1.ArcColor = color;
            styles.Add(style1);
            SliceStyle style2 = new SliceStyle();
            var color2 = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.colorPrimary);
            style2.FillColor = color2;
            style2.StrokeColor = color2;
            style2.ArcColor = color2;
            styles.Add(style2);

            loDoughnut.ValueBinding = new ValueBinding();
            loDoughnut.SliceStyles = styles;

            loDoughnut.ShowLabels = true;
            
            moChart.Series.Add(loDoughnut);
        }

        /// <summary>
        /// Awaits CalculateStatistics before getData reads the basal and bolus percentages.
        /// </summary>
        private async void RefreshChart(cInsulinChartRefreshMessage poMessage)
        {
            await ViewModel.CalculateStatistics();

            // With ReloadNow set, once the calculation is done, the view model is told to reload
            // on its next calculation, passing a refresh message created with true.
            if (poMessage.ReloadNow)
            {
                ViewModel.ForceToReloadOnNexCalculation(new cRefreshStatisticsChartsMessage(this, true));
            }

            // Series 0 is the one added in OnViewCreated; its data is replaced as a whole.
            loDoughnut = moChart.Series.Get(0) as DoughnutSeries;
            if (loDoughnut != null)
            {
                loDoughnut.Data = getData();
            }
            else
            {
                loDoughnut.ValueBinding = new ValueBinding();
                loDoughnut.ShowLabels = true;
                loDoughnut.Data = getData();
                moChart.Series.Add(loDoughnut);
            }
        }

        /// <summary>
        /// Basal first, bolus second; e.g. BasalPercent 40 and BolusPercent 60 give slices 40 and
        /// 60. When neither is above 0 the list stays empty and the chart clears.
        /// </summary>
        private ArrayList getData()
        {
            ArrayList list = new ArrayList();
            if (ViewModel.BolusPercent > 0 || ViewModel.BasalPercent > 0)
            {
                var data = new DataEntity();
                data.value = (double)ViewModel.BasalPercent;
                list.Add(data);

                data = new DataEntity();
                data.value = (double)ViewModel.BolusPercent;
                list.Add(data);
            }

            return list;
        }


        /// <summary>
        /// Chart binding that casts each item to DataEntity and returns its value as a Java object;
        /// other item types throw InvalidCastException.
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
        /// Java.Lang.Object subclass so points can live in a Java ArrayList read by the chart.
        /// </summary>
        public class DataEntity : Java.Lang.Object
        {
            public double value;
        }
    }
}
