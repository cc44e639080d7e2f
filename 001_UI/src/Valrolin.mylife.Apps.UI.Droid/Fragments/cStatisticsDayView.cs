/*
 * Draws a one-day scatter chart of glucose readings by time of day, with a target band and dashed
 * hypo and hyper lines behind the points. OnResumeAsync subscribes to cDayChartRefreshMessage,
 * builds the 24-hour horizontal axis once per chart, then calls RefreshChart. RefreshChart
 * recomputes the view model's statistics and, on the UI thread, rebuilds the vertical axis, the
 * target annotations and the three point series. The positions of the band and the two dashed
 * lines in the chart's annotation list are kept in fields, so each refresh replaces them instead
 * of stacking new ones. The custom date dialog writes a new time frame back to the view model and
 * refreshes.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using MvvmCross.Platform;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Android.Support.V4.Content;
using Android.Graphics;
using Com.Telerik.Widget.Chart.Engine.Databinding;
using Com.Telerik.Widget.Chart.Visualization.CartesianChart.Series.Scatter;
using Com.Telerik.Widget.Chart.Visualization.CartesianChart;
using Com.Telerik.Widget.Palettes;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Droid.Views;
using Android.Support.V4.App;
using Com.Telerik.Widget.Chart.Visualization.Annotations.Cartesian;
using Com.Telerik.Widget.Chart.Visualization.Annotations;
using Com.Telerik.Widget.Chart.Visualization.Common;
using Com.Telerik.Widget.Chart.Visualization.CartesianChart.Axes;
using Java.Util;
using Java.Lang;
using Valrolin.mylife.Apps.UI.Droid.Controls;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    /// <summary>
    /// Hosts the fragment in the cntContent container of the activity bound to cMainViewModel and
    /// adds it to the back stack. The Register attribute fixes the Java class name used by Android.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.cntContent, true)]
    [Android.Runtime.Register("valrolin.mylife.apps.ui.droid.fragments.cStatisticsDayView")]
    public class cStatisticsDayView : BaseFragment<cStatisticsDayViewModel>
    {
        /// <summary>
        /// Subscription handle created in OnResumeAsync and released in OnPause; each resume makes
        /// a new one.
        /// </summary>
        private MvxSubscriptionToken token;
        private IMvxMessenger messenger;
        private RadCartesianChartView loChart;

        /// <summary>
        /// Line width for the white grid-line annotations. The dashed target lines and the band set
        /// their own width of 3.
        /// </summary>
        private int strokeWidth = 3;
        private int labelSize = 36;
        /// <summary>
        /// Label nudge in pixels, applied as a positive horizontal and a negative vertical offset.
        /// The 24:00 label reverses the horizontal sign so its text stays inside the chart.
        /// </summary>
        private int offset = 7;

        eBloodGlucoseUnit mPreviousBloodGlucoseUnit;

        /// <summary>
        /// Positions in loChart.Annotations of the target band and the hyper and hypo lines.
        /// RemoveAnnotationAt uses them to drop the previous annotation and shifts them down when
        /// an earlier entry is removed. Null means nothing is placed yet.
        /// </summary>
        private int? mIndexOfWithinBand;
        /// <summary>
        /// Last target and limit values drawn; each setup step records them and ClearIndexes resets
        /// them.
        /// </summary>
        private decimal? mOldLower;
        private decimal? mOldUpper;
        private decimal? mOldHyper;
        private decimal? mOldHypo;
        private int? mIndexOfHyper;
        private int? mIndexOfHypo;

        /// <summary>
        /// Fragment-manager tag for the date-range dialog, so an existing dialog can be found
        /// again.
        /// </summary>
        private const string mtDateAndTimeDialogTag = "Date to date dialog";


        protected override int FragmentId => Resource.Layout.cStatisticsDayView;      

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model calls this delegate when it wants the custom date-range picker shown.
            ViewModel.DisplayPopup = DisplayCustomDatePicker;
        }



        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Builds the chart data for the scatter series. Each event keeps only its time of day and
        /// is moved onto today's date, so events from several days share one 24-hour x-axis. For
        /// example, a reading at 14:30:05 on any day becomes today at 14:30:05 in ticks; value2 is
        /// the reading itself.
        /// </summary>
        private IIterable getData(List<cDayStatisticModel> listOfEvents)
        {
            ArrayList loData = new ArrayList();
            foreach (var le in listOfEvents)
            {
                ScatterDataEntity e = new ScatterDataEntity();
                var lDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, le.Date.Hour,
                    le.Date.Minute, le.Date.Second);
                e.value1 = lDate.Ticks;
                e.value2 = Convert.ToDouble(le.Value);
                loData.Add(e);
            }

            return loData;
        }

        /// <summary>
        /// Handler for refresh messages and direct calls. It returns early when the fragment has no
        /// view, which is the case once the view is destroyed. As an async void method, callers
        /// cannot await it, and the drawing runs only after CalculateStatistics completes.
        /// </summary>
        private async void RefreshChart(cDayChartRefreshMessage obj)
        {
            if (View == null)
                return;

            await ViewModel.CalculateStatistics();            

            HelperFunctions.RunOnUiThread(() =>
            {

                #region "Chart Plot-Band for the Target-Glucose Values"

                // A chart without a vertical axis is new, so earlier annotation indexes do not
                // belong to it and are cleared before anything is added.
                if (loChart.VerticalAxis == null)
                {
                    ClearIndexes();
                    LinearAxis verticalAxis = new LinearAxis();
                    // Range runs from minus the equivalent of 50 mg/dL up to 400 mg/dL in the
                    // user's unit. Built-in labels and the axis line are hidden; the annotations
                    // below draw the visible scale.
                    verticalAxis.Minimum = -Convert.ToDouble(cBGUnitValueConverter.ConvertFromMgDL(50, ViewModel.Settings.BloodGlucoseUnit));
                    verticalAxis.Maximum = Convert.ToDouble(cBGUnitValueConverter.ConvertFromMgDL(400, ViewModel.Settings.BloodGlucoseUnit));
                    verticalAxis.MajorStep = Convert.ToDouble(cBGUnitValueConverter.ConvertFromMgDL(50, ViewModel.Settings.BloodGlucoseUnit));                   
                    verticalAxis.ShowLine = false;
                    verticalAxis.ShowLabels = false;
                    loChart.VerticalAxis = verticalAxis;
                    verticalAxis.ZIndex = -200;

                    // Adds a white labelled line every 50 mg/dL-equivalent, stopping once i
                    // reaches 300. If the converter returns mg/dL values unchanged, lines land at
                    // 50, 100, …, 300: six lines, each labelled with one decimal place.
                    double i = 0;
                    while (i < Convert.ToDouble(cBGUnitValueConverter.ConvertFromMgDL(300, ViewModel.Settings.BloodGlucoseUnit)))
                    {
                        i += Convert.ToDouble(cBGUnitValueConverter.ConvertFromMgDL(50, ViewModel.Settings.BloodGlucoseUnit));
                        CartesianGridLineAnnotation annotationVert = new CartesianGridLineAnnotation(loChart.VerticalAxis, i);                        
                        annotationVert.Label = i.ToString("N1", ViewModel.Settings.DecimalFormatProvider);
                        annotationVert.LabelSize = labelSize;                       

                        annotationVert.LabelHorizontalOffset = offset;
                        annotationVert.LabelVerticalOffset = -offset;

                        annotationVert.LabelVerticalAlignment = VerticalAlignment.Bottom;
                        annotationVert.LabelHorizontalAlignment = HorizontalAlignment.Left;

                        annotationVert.StrokeColor = (int)(Color.White);
                        annotationVert.StrokeWidth = strokeWidth;
                        loChart.Annotations.Add(annotationVert);
                        annotationVert.ZIndex = -200;
                    }

                    // The band is set up here and again after the branch; the second call removes
                    // this band through mIndexOfWithinBand and appends a fresh one.
                    SetupVerticalAxisLabel();
                    SetupGlucoseTargetRectangle();


                    mOldHyper = ViewModel.GlucoseHyper;
                    double valHigher = Convert.ToDouble(mOldHyper);
                    var targetRecangleHigher = new CartesianGridLineAnnotation(loChart.VerticalAxis, valHigher);

                    // Dashed pattern: 20 pixels drawn, 10 skipped, starting at phase 0.
                    targetRecangleHigher.StrokeEffect = new DashPathEffect(new float[] { 20f, 10f }, 0);
                    targetRecangleHigher.StrokeColor = (int)(Color.Black);
                    targetRecangleHigher.StrokeWidth = 3;
                    loChart.Annotations.Add(targetRecangleHigher);
                    // The index is taken right after Add, so it is the last position in the list
                    // at this moment.
                    this.mIndexOfHyper = loChart.Annotations.IndexOf(targetRecangleHigher);
                    targetRecangleHigher.ZIndex = -200;

                    mOldHypo = ViewModel.GlucoseHypo;
                    double valLower = Convert.ToDouble(mOldHypo);
                    var targetRecangleLower = new CartesianGridLineAnnotation(loChart.VerticalAxis, valLower);
                    targetRecangleLower.StrokeEffect = new DashPathEffect(new float[] { 20f, 10f }, 0);
                    targetRecangleLower.StrokeColor = (int)(Color.Black);
                    targetRecangleLower.StrokeWidth = 3;
                    loChart.Annotations.Add(targetRecangleLower);
                    targetRecangleLower.ZIndex = -200;
                    this.mIndexOfHypo = loChart.Annotations.IndexOf(targetRecangleLower);
                }
                else
                {
                    // already initialized!

                    mOldHyper = ViewModel.GlucoseHyper;
                    double valHigher = Convert.ToDouble(mOldHyper);
                    var targetRecangleHigher = new CartesianGridLineAnnotation(loChart.VerticalAxis, valHigher);

                    targetRecangleHigher.StrokeEffect = new DashPathEffect(new float[] { 20f, 10f }, 0);
                    targetRecangleHigher.StrokeColor = (int)(Color.Black);
                    targetRecangleHigher.StrokeWidth = 3;

                    // The old line is removed before the new one is appended. RemoveAnnotationAt
                    // shifts the stored hypo and band indexes down when they sat after it, so the
                    // removal of the hypo line just below still hits the right entry.
                    if (this.mIndexOfHyper != null)
                    {
                        RemoveAnnotationAt(this.mIndexOfHyper.Value);
                    }
                    loChart.Annotations.Add(targetRecangleHigher);
                    targetRecangleHigher.ZIndex = -200;
                    this.mIndexOfHyper = loChart.Annotations.IndexOf(targetRecangleHigher);

                   
                    mOldHypo = ViewModel.GlucoseHypo;
                    double valLower = Convert.ToDouble(mOldHypo);
                    var targetRecangleLower = new CartesianGridLineAnnotation(loChart.VerticalAxis, valLower);
                    targetRecangleLower.StrokeEffect = new DashPathEffect(new float[] { 20f, 10f }, 0);
                    targetRecangleLower.StrokeColor = (int)(Color.Black);
                    targetRecangleLower.StrokeWidth = 3;
                    // Example: band, hyper and hypo at 11, 12 and 13. Removing hyper at 12 moves
                    // hypo to 12, and the new hyper goes to 13. Removing hypo at 12 moves hyper to
                    // 12, and the new hypo goes to 13.
                    if (this.mIndexOfHypo != null)
                    {
                        RemoveAnnotationAt(this.mIndexOfHypo.Value);
                    }
                    loChart.Annotations.Add(targetRecangleLower);
                    targetRecangleLower.ZIndex = -200;
                    this.mIndexOfHypo = loChart.Annotations.IndexOf(targetRecangleLower);
                }

                // Runs on both paths so the band follows the current target values. It is removed
                // and appended last, which moves the two dashed lines one slot down.
                SetupGlucoseTargetRectangle();
                #endregion


                #region "Chart Points for the Daytime Events"

                // All point series are rebuilt on every refresh, so they reflect the lists just
                // computed by CalculateStatistics.
                loChart.Series?.Clear();
                // Three series are added in a fixed order: above, within and below target. The
                // palette entries 0 to 2 set further down follow the same order and colours.
                ScatterPointSeries seriesAboveTarget = new ScatterPointSeries();
                seriesAboveTarget.XValueBinding = new XValueBinding();
                seriesAboveTarget.YValueBinding = new YValueBinding(); ;
                int color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.valrolin_mylife_color_diamond_grey);
                seriesAboveTarget.FillColor = color;
                seriesAboveTarget.Data = getData(ViewModel.AboveTarget);
                loChart.Series.Add(seriesAboveTarget);

                ScatterPointSeries seriesWithinTarget = new ScatterPointSeries();
                seriesWithinTarget.XValueBinding = new XValueBinding();
                seriesWithinTarget.YValueBinding = new YValueBinding(); ;
                color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.valrolin_mylife_color_pisces_grey);
                seriesWithinTarget.FillColor = color;
                seriesWithinTarget.Data = getData(ViewModel.WithinTarget);
                loChart.Series.Add(seriesWithinTarget);
                // Series with ZIndex 200 draw above the annotations, which sit at -200, and the
                // band, at -201. The above-target series keeps its default ZIndex.
                seriesWithinTarget.ZIndex = 200;

                ScatterPointSeries seriesBelowTarget = new ScatterPointSeries();
                seriesBelowTarget.XValueBinding = new XValueBinding();
                seriesBelowTarget.YValueBinding = new YValueBinding(); ;
                color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.valrolin_mylife_color_rational_grey);
                seriesBelowTarget.FillColor = color;
                seriesBelowTarget.Data = getData(ViewModel.BelowTarget);
                loChart.Series.Add(seriesBelowTarget);
                seriesBelowTarget.ZIndex = 200;

                // Overwrites the chart palette's point fills so they match the series colours.
                var palette = loChart.Palette;
                PaletteEntry entry1 = palette.GetEntry("Point", 0);
                PaletteEntry entry2 = palette.GetEntry("Point", 1);
                PaletteEntry entry3 = palette.GetEntry("Point", 2);

                color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.valrolin_mylife_color_diamond_grey);
                entry1.Fill = color;
                color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.valrolin_mylife_color_pisces_grey);
                entry2.Fill = color;
                color = ContextCompat.GetColor(Context.ApplicationContext, Resource.Color.valrolin_mylife_color_rational_grey);
                entry3.Fill = color;

                mPreviousBloodGlucoseUnit = ViewModel.Settings.BloodGlucoseUnit;

                #endregion
            });
        }

        private void SetupGlucoseTargetRectangle()
        {
            mOldLower = ViewModel.GlucoseTargetLower;
            mOldUpper = ViewModel.GlucoseTargetUpper;

            double lower = Convert.ToDouble(mOldLower);
            double upper = Convert.ToDouble(mOldUpper);


            CartesianPlotBandAnnotation annotation = new CartesianPlotBandAnnotation(loChart.VerticalAxis, lower, upper);          
            annotation.FillColor = (int)Color.White;
            annotation.StrokeColor = (int)Color.LightGray;
            annotation.StrokeWidth = 3;

            if (this.mIndexOfWithinBand != null)
            {
                RemoveAnnotationAt(this.mIndexOfWithinBand.Value);
            }
            loChart.Annotations.Add(annotation);
            this.mIndexOfWithinBand = loChart.Annotations.IndexOf(annotation);
            annotation.ZIndex = -201;                      
        }   

        /// <summary>
        /// Removes the annotation at index and, in the same step, decrements each stored index that
        /// was greater, keeping all three pointing at their own annotation. Null indexes compare as
        /// false and stay null. When the slot holds null, nothing changes.
        /// </summary>
        private void RemoveAnnotationAt(int index)
        {
            var data = loChart.Annotations.Get(index);
            if (data == null)
                return;
            loChart.Annotations.Remove(data);
            if (mIndexOfHyper > index) mIndexOfHyper--;
            if (mIndexOfHypo > index) mIndexOfHypo--;
            if (mIndexOfWithinBand > index) mIndexOfWithinBand--;
        }
        /// <summary>
        /// Sets the vertical unit caption: mmol/L for molarity-based settings and mg/dL for every
        /// other unit.
        /// </summary>
        private void SetupVerticalAxisLabel()
        {
            VerticalTextView label = View.FindViewById<VerticalTextView>(Resource.Id.valrolin_mylife_day_statistic_vertical_intake);
            if (ViewModel.Settings.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                label.Text = MylifeTranslation.mmolL;
            }
            else
            {
                label.Text = MylifeTranslation.mgdl;
            }
        }

        /// <summary>
        /// Returns the text with one character per line, dropping existing line breaks. For
        /// example, "a\nb" becomes "a\nb\n".
        /// </summary>
        private string GetVerticalText(string pText)
        {
            StringBuilder result = new StringBuilder(pText.Length * 2);
            var lpText = pText;
            foreach (var c in lpText)
            {
                if (c == '\n')
                    continue;

                result.Append(c);
                result.Append('\n');
            }
            return result.ToString();
        }

        /// <summary>
        /// Reuses a date dialog still registered under the tag, such as one restored by the
        /// fragment manager, and rewires its callback and view model to this fragment. Otherwise it
        /// creates a new dialog and shows it.
        /// </summary>
        private void DisplayCustomDatePicker()
        {
            cDateToDateFragment loDialogFragment =
                (cDateToDateFragment)FragmentManager.FindFragmentByTag(mtDateAndTimeDialogTag);
            if (loDialogFragment != null)
            {
                loDialogFragment.DateSelected = CustomDateSelected;
                loDialogFragment.ViewModel = ViewModel.DateToDate;
                return;
            }

            loDialogFragment = new cDateToDateFragment();
            loDialogFragment.DateSelected = CustomDateSelected;
            loDialogFragment.ViewModel = ViewModel.DateToDate;
            loDialogFragment.Show(FragmentManager, mtDateAndTimeDialogTag);
        }

        private void CustomDateSelected()
        {
            var loCopy = ViewModel.SelectedTimeFrame;
            // The range runs from the start of From's day to the last second of To's day. For
            // example, To on the 5th gives the 5th at 23:59:59.
            loCopy.Set(ViewModel.DateToDate.From.Date, ViewModel.DateToDate.To.Date.AddDays(1).AddSeconds(-1));
            var loNewCopy = ViewModel.SelectedTimeFrame.Clone();
            // Assigning null and then a fresh clone replaces the SelectedTimeFrame instance
            // instead of only changing the existing object in place.
            ViewModel.SelectedTimeFrame = null;
            ViewModel.SelectedTimeFrame = loNewCopy;

            RefreshChart(new cDayChartRefreshMessage(this));
        }

        /// <summary>
        /// Called on every resume. The subscription is renewed each time because OnPause drops it,
        /// and loChart is looked up again from the current view.
        /// </summary>
        protected override async Task OnResumeAsync()
        {
            await base.OnResumeAsync();

            messenger = Mvx.Resolve<IMvxMessenger>();
            token = messenger.Subscribe<cDayChartRefreshMessage>(RefreshChart);

            loChart = View.FindViewById<RadCartesianChartView>(Resource.Id.RadCartesianChartView1);

            // A chart that already has a horizontal axis keeps its time labels; only the
            // data-dependent parts are redrawn.
            if (loChart.HorizontalAxis != null)
            {
                RefreshChart(new cDayChartRefreshMessage(this));
                return;
            }

            #region "Line-Chart X-Axis-Labels"

            LinearAxis loAxis = new LinearAxis();
            loAxis.TickThickness = 0;
            // The x-axis covers today from midnight to the next midnight in ticks, matching how
            // getData places points. MajorStep is 6 hours in ticks.
            loAxis.Minimum = Convert.ToDouble(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).Ticks);
            loAxis.Maximum = Convert.ToDouble(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(1).Ticks);
            loAxis.ShowLabels = false;
            loAxis.ShowLine = false;
            loAxis.ZIndex = -200;

            loAxis.MajorStep = new TimeSpan(1, 0, 0).Ticks * 6;
            loChart.HorizontalAxis = loAxis;

            var dateText = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).Ticks;

            // The 0 and 24:00 markers use a transparent stroke, so only their labels show at the
            // chart edges. The 06:00, 12:00 and 18:00 markers draw white lines.
            var annotation = new CartesianGridLineAnnotation(loAxis, dateText);
            annotation.Label = "0";
            annotation.LabelSize = labelSize;
            annotation.LabelVerticalAlignment = VerticalAlignment.Bottom;
            annotation.LabelHorizontalAlignment = HorizontalAlignment.Left;
            annotation.LabelHorizontalOffset = offset;
            annotation.LabelVerticalOffset = -offset;
            annotation.StrokeColor = (int)Color.Transparent;
            annotation.ZIndex = -200;
            loChart.Annotations.Add(annotation);

            dateText = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0).Ticks;

            annotation = new CartesianGridLineAnnotation(loAxis, dateText);
            annotation.Label = "06:00";
            annotation.LabelSize = labelSize;
            annotation.LabelVerticalAlignment = VerticalAlignment.Bottom;
            annotation.LabelHorizontalAlignment = HorizontalAlignment.Center;
            annotation.LabelHorizontalOffset = offset;
            annotation.LabelVerticalOffset = -offset;
            annotation.StrokeColor = (int)Color.White;
            annotation.StrokeWidth = strokeWidth;
            annotation.ZIndex = -200;
            loChart.Annotations.Add(annotation);


            dateText = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0).Ticks;

            annotation = new CartesianGridLineAnnotation(loAxis, dateText);
            annotation.Label = "12:00";
            
            annotation.LabelSize = labelSize;
            
            annotation.LabelHorizontalOffset = offset;
            annotation.LabelVerticalOffset = -offset;

            // ClipToPlotArea is false so the label below the line is not cut off at the plot edge.
            annotation.ClipToPlotArea = false;
            annotation.LabelVerticalAlignment = VerticalAlignment.Bottom;
            annotation.LabelHorizontalAlignment = HorizontalAlignment.Center;            

            annotation.StrokeColor = (int)Color.White;
            annotation.StrokeWidth = strokeWidth;
            annotation.ZIndex = -200;
            loChart.Annotations.Add(annotation);

            dateText = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0).Ticks;

            annotation = new CartesianGridLineAnnotation(loAxis, dateText);
            annotation.Label = "18:00";

           

            annotation.LabelSize = labelSize;
            
            annotation.LabelHorizontalOffset = offset;
            annotation.LabelVerticalOffset = -offset;

            annotation.ClipToPlotArea = false;
            annotation.LabelVerticalAlignment = VerticalAlignment.Bottom;
            annotation.LabelHorizontalAlignment = HorizontalAlignment.Center;


            annotation.StrokeColor = (int)Color.White;
            annotation.StrokeWidth = strokeWidth;
            annotation.ZIndex = -200;
            loChart.Annotations.Add(annotation);


            // Placed at 23:59:59 rather than at the axis maximum. The label gets a negative
            // horizontal offset, shifting it left so it stays inside the chart.
            dateText = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59).Ticks;
            annotation = new CartesianGridLineAnnotation(loAxis, dateText);
            annotation.Label = "24:00";

            annotation.ClipToPlotArea = false;
            annotation.LabelSize = labelSize;
            annotation.LabelVerticalAlignment = VerticalAlignment.Bottom;
            annotation.LabelHorizontalOffset = -offset;
            annotation.LabelVerticalOffset = -offset;
            annotation.StrokeColor = (int)Color.Transparent;
            annotation.ZIndex = -200;
            loChart.Annotations.Add(annotation);

            #endregion

            RefreshChart(new cDayChartRefreshMessage(this));

        }

        /// <summary>
        /// Releases the subscription taken in OnResumeAsync, so refresh messages stop while the
        /// fragment is paused.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            messenger.Unsubscribe<cDayChartRefreshMessage>(token);

        }

        /// <summary>
        /// Resets the stored values and indexes so RemoveAnnotationAt is not used with positions
        /// from a previous annotation list.
        /// </summary>
        private void ClearIndexes()
        {
            mOldLower = null;
            mOldUpper = null;
            mOldHyper = null;
            mOldHypo = null;
            mIndexOfHyper = null;
            mIndexOfHypo = null;
            mIndexOfWithinBand = null;
        }

        /// <summary>
        /// Supplies the x value of each point: the tick count stored in value1 by getData.
        /// </summary>
        public class XValueBinding : DataPointBinding
        {
            public override Java.Lang.Object GetValue(Java.Lang.Object p0)
            {
                return ((ScatterDataEntity)p0).value1;
            }
        }

        public class YValueBinding : DataPointBinding
        {
            public override Java.Lang.Object GetValue(Java.Lang.Object p0)
            {
                return ((ScatterDataEntity)p0).value2;
            }
        }

        /// <summary>
        /// Point data passed to the Java chart as a Java object: value1 holds time-of-day ticks on
        /// today's date and value2 holds the reading.
        /// </summary>
        public class ScatterDataEntity : Java.Lang.Object
        {
            public double value1;
            public double value2;
        }
    }
}
