/*
 * Draws a one-day timeline chart onto a SkiaSharp canvas. The chart has an hour axis, five stacked
 * data rows (blood glucose, carbs, bolus, basal and exercise), a notes area and a marker area.
 * DrawTimelineChart first computes the row rectangles from the top of the given rect and stores
 * them in properties. It then draws, in order, the axis and striped grid, each row that has
 * values, the notes, and finally the markers. The markers are placed below the vertical offset
 * returned by the notes drawing. Most row values are handed to TimeLineValueDrawerGeneral or
 * TimeLineValueDrawerBg, while the pump basal rate is drawn here as a step graph scaled to the
 * day's maximum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using IxraRel.CommonDataModel;
using IxraRel.Properties;
using IxraRel.Services;

using SkiaSharp;


namespace IxraRel
{
    /// <summary>
    /// Holds the row rectangles of the most recent layout as mutable state, so one instance should
    /// not draw two charts at the same time; every drawing method reads these properties after
    /// IntializeBasicRectangles has set them.
    /// </summary>
    internal class TimelineChart
    {
        #region StaticFields
        #region Internal
        #region Characters
        /// <summary>
        /// Separator split on by DrawAverageNoteText: it is the ASCII unit-separator control
        /// character, and parts at odd positions between separators are drawn in the index font.
        /// </summary>
        internal const char AverageIndexSeparator = (char)31;
        #endregion
        #endregion
        #endregion


        #region StaticPublicFields
        #region Public

        #region Location-Offsets
        /// <summary>
        /// Horizontal space left of the first hour mark; it doubles as the width of the label
        /// column where row icons, row names and the date are drawn, and as the left inset of the
        /// basal graph.
        /// </summary>
        public const float FirstNumberOffset = 63;
        /// <summary>
        /// Space kept between the last hour mark (label 24) and the right edge of the axis; the
        /// last grid stripe is stretched over it.
        /// </summary>
        public const float LastNumberOffset = 23;
        public const float DailySumAvgOffset = 3;
        #endregion

        #region Counts
        /// <summary>
        /// Hour labels 0 through 24, so the usable axis width is divided into 25 equal steps, with
        /// label n sitting at the left edge of stripe n.
        /// </summary>
        public const int HoursOfDayLabelCount = 25;
        #endregion
        #endregion
        #endregion

        #region StaticPrivateFields
        #region Private
        #region Strokewidths
        /// <summary>
        /// These widths are used both as line thicknesses and, in IntializeBasicRectangles, as the
        /// gaps left between rows so that each separation line fills its gap exactly.
        /// </summary>
        private const float GridLinestrokeWidthNormal = 0.75f;
        private const float GridLinestrokeWidthBold = 1f;
        #endregion

        #region Counts
        /// <summary>
        /// Row heights in pixels: the basal row uses the extended height to leave room for its step
        /// graph and value labels. GridLineRegularHeight is also reused as the horizontal space
        /// reserved for a row icon before its label text.
        /// </summary>
        private const float GridLineRegularHeight = 14f;
        private const float GridLineExtendedHeight = 20f;
        #endregion

        #region Offsets
        /// <summary>
        /// Shifts each marker line rectangle this many pixels left of the notes' left edge.
        /// </summary>
        private const float MinusOffsetNotesMarkers = 3.0f;
        #endregion
        #endregion

        #region Counts
        private const int MarkerIndexLabelSpace = 1;
        #endregion
        #endregion

        #region PublicAndInternalProperties
        #region Internal
        /// <summary>
        /// Supplies every font paint, color and image used here; it must be set before any drawing
        /// method runs.
        /// </summary>
        internal ResourceService ResourceService { get; set; }
        #endregion

        #region Public
        /// <summary>
        /// The row rectangles below are assigned only by IntializeBasicRectangles and are empty
        /// until DrawTimelineChart has run it.
        /// </summary>
        internal SKRect ExcerciseRect { get; set; }

        internal SKRect BasalRect { get; set; }

        public SKRect BolusRect { get; set; }

        public SKRect CarbsRect { get; set; }

        public SKRect BgRect { get; set; }

        public SKRect TimelineTimeXAxisRect { get; set; }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores the service; no layout happens until DrawTimelineChart is called.
        /// </summary>
        internal TimelineChart(ResourceService resourceService)
        {
            ResourceService = resourceService;
        }
        #endregion

        #region Methods
        #region Private

        #region xAxisMethods
        /// <summary>
        /// Draw the labels for the timeline timeaxis
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="xAxisValueLabels">
        /// The array with valued which are printed on the timeline axis
        /// </param>
        /// <param name="firstNumberOffset">
        /// The offset between the left border of the timeline and the first number of the timeline
        /// </param>
        /// <param name="lastNumberOffset">
        /// The offset between the right border of timeline and the last number of the timeline
        /// </param>
        private void DrawTimeLineChartXAxisLabels(SKCanvas canvas, int[] xAxisValueLabels, float firstNumberOffset, float lastNumberOffset)
        {
            // The same paint measures and draws every label, so the measured widths match what
            // appears on the canvas.
            SKPaint mySkPaint = ResourceService.GetFont(MyLifeFont.TimeLineAxisLabel);
            // Usable width split into one step per label. For example, a 600-pixel axis gives (600
            // - 63 - 23) / 25 = 20.56 pixels between hour marks.
            float widthX = (TimelineTimeXAxisRect.Width - firstNumberOffset - lastNumberOffset) / xAxisValueLabels.Length;
            // Width of label "0", used to start the path half a label to the left so that the
            // first number is centered on the first hour mark.
            float widthNumberX = mySkPaint.MeasureText(xAxisValueLabels[0].ToString());

            // Horizontal path whose baseline is the vertical middle of the axis bar plus half the
            // text size, which roughly centers digits vertically.
            SKPath timeAxisLabelsPath = new SKPath();
            timeAxisLabelsPath.MoveTo(new SKPoint(TimelineTimeXAxisRect.Left + firstNumberOffset - widthNumberX / 2, TimelineTimeXAxisRect.Bottom - TimelineTimeXAxisRect.Height / 2 + mySkPaint.TextSize / 2));
            timeAxisLabelsPath.LineTo(new SKPoint(TimelineTimeXAxisRect.Right - lastNumberOffset, TimelineTimeXAxisRect.Bottom - TimelineTimeXAxisRect.Height / 2 + mySkPaint.TextSize / 2));

            //First Number
            float textWidth = 0.0f;
            canvas.DrawTextOnPath(xAxisValueLabels[0].ToString(), timeAxisLabelsPath, textWidth, 0f, mySkPaint);

            // Each label is placed relative to the path start. Since the path begins half of label
            // 0's width left of the first mark, adding widthNumberX / 2 returns to the mark, and
            // subtracting half of this label's own width centers it there.
            for (int count = 0; count < xAxisValueLabels.Length; count++)
            {
                float textTimeOffsetWidth = mySkPaint.MeasureText(xAxisValueLabels[count].ToString());
                // Example: with step 20.56, a label "10" of width 8 and a "0" of width 4, the
                // offset is 205.6 - 4 + 2 = 203.6 along the path.
                textWidth = widthX * count - textTimeOffsetWidth / 2 + widthNumberX / 2;
                canvas.DrawTextOnPathAt(xAxisValueLabels[count].ToString(), timeAxisLabelsPath, textWidth, 0f, mySkPaint);
            }
        }
        #endregion

        #region Formatting-Methods
        /// <summary>
        /// Creates a new Rectangle for a timeline graph
        /// </summary>
        /// <param name="referenceRect">
        /// The reference Rectangle is a rectangle with the following properties {Left, Bottom}
        /// </param>
        /// <param name="height">
        /// The height of the new rectangle
        /// </param>
        /// <param name="strokeWidthUpperDelimiter">
        /// The width of the upper border line (above the rectangle);
        /// this border is part of the new rectangle
        /// </param>
        /// <param name="strokeWidthLowerDelimiter">
        ///  The width of the lower border line (below the rectangle);
        ///  thi border not part of the new rectangle.
        /// </param>
        /// <returns>
        /// A new SKRect
        /// </returns>
        private SKRect InitializeTimeLineRect(SKRect referenceRect, float height, float strokeWidthUpperDelimiter, float strokeWidthLowerDelimiter)
        {
            // The new row starts below the reference bottom by the upper stroke width and ends at
            // reference bottom + height + lower stroke width, so its own height is height + lower
            // - upper. For example, with a reference bottom of 11, height 14, upper 1 and lower
            // 0.75, the row spans 12 to 25.75.
            var output = new SKRect(referenceRect.Left, referenceRect.Bottom + strokeWidthUpperDelimiter, referenceRect.Right, referenceRect.Bottom + height + strokeWidthLowerDelimiter);

            return output;
        }

        /// <summary>
        /// Draw the grey/white lines for the timeline timespans
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="referenceRect">
        /// The rectangle boundaries on which the grid should be drawn on
        /// </param>
        /// <param name="startOffset">
        /// The number of pixels between the left border of the <paramref name="referenceRect"/> and the first grid line
        /// </param>
        /// <param name="segmentCount">
        /// The number of equal width gray/white lines
        /// </param>
        /// <param name="endOffset">
        /// The number of pixels between the right border of the <paramref name="referenceRect"/> and the last line
        /// </param>
        private void DrawRectangleAsGrid(SKCanvas canvas, SKRect referenceRect, float startOffset, int segmentCount, float endOffset)
        {
            // The left startOffset pixels are not filled, which leaves the label column free for
            // icons and text.
            float startingPointX = referenceRect.Left + startOffset;

            // Equal stripe width for segmentCount stripes within the area between both offsets;
            // the final stripe is widened to reach the right edge.
            float deltaX = (referenceRect.Width - startOffset - endOffset) / segmentCount;
            float endingPointX = startingPointX + deltaX;

            // Draws segmentCount - 1 stripes, alternating grey (even index) and white (odd index),
            // each ending where the next begins.
            for (int gridElementCount = 0; gridElementCount < segmentCount - 1; gridElementCount++)
            {
                var grid = new SKRect(startingPointX, referenceRect.Top, endingPointX, referenceRect.Bottom);
                canvas.DrawRect(grid, new SKPaint
                {
                    Color = gridElementCount % 2 == 0 ? ResourceService.GetColor(MyLifeColor.GridGrey) : ResourceService.GetColor(MyLifeColor.GridWhite),
                    IsStroke = false
                });
                startingPointX = endingPointX;
                endingPointX += deltaX;
            }

            // The last stripe has index segmentCount - 1 and runs to referenceRect.Right,
            // absorbing endOffset; its color follows the same alternation. With 25 segments its
            // index is 24, so it is grey. With one segment it is the only stripe and spans the
            // whole area.
            var lastGrid = new SKRect(startingPointX, referenceRect.Top, referenceRect.Right, referenceRect.Bottom);
            canvas.DrawRect(lastGrid, new SKPaint
            {
                Color = segmentCount % 2 == 0 ? ResourceService.GetColor(MyLifeColor.GridWhite) : ResourceService.GetColor(MyLifeColor.GridGrey),
                IsStroke = false
            });
        }

        /// <summary>
        /// Draw a simple horizontal line at the bottom side of a rectangle
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="referenceRect">
        /// The rectangle below which the line is drawn
        /// </param>
        /// <param name="strokeWidth">
        /// The width of the line
        /// </param>
        internal void DrawSeparationLines(SKCanvas canvas, SKRect referenceRect, float strokeWidth)
        {
            // A new paint is built per call so the stroke width can differ between the thin row
            // separators and the bold closing line.
            SKPaint paint = new SKPaint
            {
                IsAntialias = true,
                Color = ResourceService.GetColor(MyLifeColor.LightGrey),
                StrokeWidth = strokeWidth
            };

            // Stroking at Bottom + strokeWidth / 2 puts the whole line below the rectangle,
            // filling the gap that InitializeTimeLineRect leaves before the next row's top.
            canvas.DrawLine(referenceRect.Left, referenceRect.Bottom + paint.StrokeWidth / 2, referenceRect.Right, referenceRect.Bottom + paint.StrokeWidth / 2, paint);
        }
        #endregion

        #region Labels-And-Images
        /// <summary>
        /// Draw centered text at the left side of basicRect
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="basicRect">
        /// The rectangle boundaries in which the label is drawn
        /// </param>
        /// <param name="labelPart1">
        /// First part of a label
        /// </param>
        /// <param name="labelPart2">
        /// Second part of the label
        /// </param>
        internal void AddLabelToRectangle(SKCanvas canvas, SKRect basicRect, string labelPart1, string labelPart2)
        {
            // The first part is drawn bold and the second in normal weight; DrawTimelineXAxis uses
            // this to show the weekday and the short date.
            SKPaint firstLabelPaint = ResourceService.GetFont(MyLifeFont.TimeLineDataLabelBoldFont);
            SKPaint secondLabelPaint = ResourceService.GetFont(MyLifeFont.TimeLineDataLabelNormalFont);

            SKPath timeAxisLabelsPath = new SKPath();
            // Both parts share one baseline from GetRectangleMiddleForText, and each path ends at
            // the right edge of the label column.
            timeAxisLabelsPath.MoveTo(basicRect.Left + 2.0f, GetRectangleMiddleForText(basicRect, firstLabelPaint));
            timeAxisLabelsPath.LineTo(basicRect.Left + FirstNumberOffset, GetRectangleMiddleForText(basicRect, firstLabelPaint));
            canvas.DrawTextOnPath(labelPart1, timeAxisLabelsPath, 0, 0, firstLabelPaint);

            timeAxisLabelsPath = new SKPath();
            // The second part starts after the measured width of the bold first part plus a
            // 4-pixel gap.
            timeAxisLabelsPath.MoveTo(basicRect.Left + firstLabelPaint.MeasureText(labelPart1) + 4.0f, GetRectangleMiddleForText(basicRect, secondLabelPaint));
            timeAxisLabelsPath.LineTo(basicRect.Left + FirstNumberOffset, GetRectangleMiddleForText(basicRect, secondLabelPaint));
            canvas.DrawTextOnPath(labelPart2, timeAxisLabelsPath, 0, 0, secondLabelPaint);
        }

        /// <summary>
        /// Returns a baseline y that roughly centers text vertically: the middle of the rectangle
        /// pushed down by half the text size. For example, with Top 12, Bottom 25.75 and TextSize
        /// 8, the result is 25.75 - 6.875 + 4 = 22.875.
        /// </summary>
        internal static float GetRectangleMiddleForText(SKRect basicRect, SKPaint paint)
        {
            return basicRect.Bottom - basicRect.Height / 2 + paint.TextSize / 2;
        }

        /// <summary>
        /// Draw an icon and a label for a timegraph
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="basicRect">
        /// The rectangle within the icon and lablel are drawn
        /// </param>
        /// <param name="icon">
        /// The icon which is placed at the left side of referenceRect
        /// </param>
        /// <param name="label">
        /// the textual label which describes the icon
        /// </param>
        internal void AddIconAndLabelToRectangle(SKCanvas canvas, SKRect basicRect, MyLifeImageData icon, string label)
        {
            // Used for every row label and for the notes and marker headings; the text is drawn
            // even when the icon has no image.
            SKPaint labelPaint = ResourceService.GetFont(MyLifeFont.TimeLineDataLabelNormalFont);

            // The icon sits 2 pixels from the left edge at its own size and is centered vertically
            // in basicRect.
            if (icon.Image != null)
            {
                canvas.DrawBitmap(icon.Image, new SKRect
                {
                    Left = basicRect.Left + 2,
                    Top = basicRect.Top + basicRect.Height / 2 - icon.ImageSize.Height / 2,
                    Right = basicRect.Left + 2 + icon.ImageSize.Width,
                    Bottom = basicRect.Bottom - basicRect.Height / 2 + icon.ImageSize.Height / 2
                });
            }
            SKPath timeAxisLabelsPath = new SKPath();
            // The label starts a fixed 2 + 14 pixels from the left edge, whatever the actual icon
            // width.
            timeAxisLabelsPath.MoveTo(basicRect.Left + 2 + GridLineRegularHeight, GetRectangleMiddleForText(basicRect, labelPaint));
            timeAxisLabelsPath.LineTo(basicRect.Left + FirstNumberOffset, GetRectangleMiddleForText(basicRect, labelPaint));
            canvas.DrawTextOnPath(label, timeAxisLabelsPath, 0, 0, labelPaint);
        }
        #endregion
        #endregion

        #region Public

        #region Main
        /// <summary>
        /// A tool to create a timeline chart
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="rect">
        /// The rectangel used to draw the chart
        /// </param>
        /// <param name="noteRect">
        /// The rectangle used for text below the timer
        /// </param>
        /// <param name="chartData">
        /// The data for the timeline chart
        /// </param>
        internal void DrawTimelineChart(SKCanvas canvas, SKRect rect, SKRect noteRect, IChartDataTimeLine chartData)
        {
            // Built from the configured language code and passed to every formatter, so dates and
            // numbers follow that language.
            var languageCultureInfo = new CultureInfo(chartData.Configuration.LanguageCode);
            bool noGrid = false;
            // Produces {0, 1, ..., 24}; its length of 25 also sets the stripe count of the grid.
            int[] xAxisTimeLabels = Enumerable.Range(0, HoursOfDayLabelCount).ToArray();

            // Must come first, because the grid, the value rows and the basal graph all read the
            // rectangles set here, even when no grid is drawn.
            IntializeBasicRectangles(rect);

            // The grid and axis are drawn before any values so that values paint on top of the
            // stripes.
            if (chartData.DrawGrid)
            {
                DrawTimelineXAxis(canvas, chartData, xAxisTimeLabels);
                DrawGridWithLabels(canvas, xAxisTimeLabels.Length, chartData.Patient.TherapyType);
            }
            else
            {
                noGrid = true;
            }

            // Each row is drawn only when its data holds a value collection; a null collection
            // leaves that row empty.
            if (chartData.PrintableBgValues.Values != null)
            {
                DrawBgValues(canvas, chartData, chartData.PrintableBgValues, languageCultureInfo);
            }

            if (chartData.PrintableCarbValues.Values != null)
            {
                DrawCarbValues(canvas, chartData.Configuration, chartData.PrintableCarbValues, languageCultureInfo);
            }

            if (chartData.PrintableBolusValues.Values != null)
            {
                DrawBolusValues(canvas, chartData.Configuration, chartData.PrintableBolusValues, languageCultureInfo);
            }

            // Pen and pump basal both use BasalRect; the therapy type picks which one is drawn,
            // and any other therapy type draws neither.
            if (chartData.Patient.TherapyType == TherapyType.Pen && chartData.PrintablePenBasalValues.Values != null)
            {
                DrawPenBasalValues(canvas, chartData.Configuration, chartData.PrintablePenBasalValues, languageCultureInfo);
            }

            if (chartData.Patient.TherapyType == TherapyType.Pump && chartData.PrintablePumpBasalValues.Values != null)
            {
                DrawBasal(canvas, chartData, languageCultureInfo);
            }

            if (chartData.PrintableExerciseValues.Values != null)
            {
                DrawExerciseValues(canvas, chartData.Configuration, chartData.PrintableExerciseValues);
            }

            // Stays 0 when no notes are drawn, so the marker area then starts at rect.Top.
            var offsetNotesToMarkers = 0.0f;
            if (chartData.DrawNotesArea)
            {
                 offsetNotesToMarkers = DrawNotesArea(canvas, rect, noteRect, chartData.Notes, noGrid);
            }
            // Markers come last because their top line depends on the offset returned by
            // DrawNotesArea.
            if (chartData.DrawMarkerArea) DrawMarkerArea(canvas, rect, chartData.MarkersToBePrinted, offsetNotesToMarkers, noteRect.Left);
        }

        /// <summary>
        /// Pump basal is drawn as a step graph inside BasalRect, followed by the day's basal total
        /// written by TimeLineValueDrawerGeneral.
        /// </summary>
        private void DrawBasal(SKCanvas canvas, IChartDataTimeLine chartData, CultureInfo culture)
        {
            //Graph
            CreateBasalGraph(canvas, BasalRect, chartData.PrintablePumpBasalValues.Values, TimeLineValueDrawer.PrintBasal(culture));

            //sum
            TimeLineValueDrawerGeneral.WriteBasalGraphSum(canvas, BasalRect, chartData.BasalSum, TimeLineValueDrawer.PrintBasalSum(culture), ResourceService);
        }

        /// <summary>
        /// Exercise values and their sum go into the exercise row; the duration formatter takes no
        /// culture.
        /// </summary>
        private void DrawExerciseValues(SKCanvas canvas, IStatisticsConfiguration configuration, ValueData<decimal> dataExercise)
        {
            TimeLineValueDrawerGeneral.DrawValueToRectangle(canvas, ExcerciseRect, dataExercise, TimeLineValueDrawer.PrintDuration, configuration, ResourceService);
            TimeLineValueDrawerGeneral.DrawSum(canvas, ExcerciseRect, TimeLineValueDrawer.PrintDuration, ResourceService, dataExercise.Sum);
        }

        /// <summary>
        /// The same culture-bound formatter is used for the individual bolus values and for their
        /// sum.
        /// </summary>
        private void DrawBolusValues(SKCanvas canvas, IStatisticsConfiguration configuration, ValueData<decimal> dataBolus, CultureInfo culture)
        {
            TimeLineValueDrawerGeneral.DrawValueToRectangle(canvas, BolusRect, dataBolus, TimeLineValueDrawer.PrintBolusOrBasal(culture), configuration, ResourceService);
            TimeLineValueDrawerGeneral.DrawSum(canvas, BolusRect, TimeLineValueDrawer.PrintBolusOrBasal(culture), ResourceService, dataBolus.Sum);
        }

        private void DrawCarbValues(SKCanvas canvas, IStatisticsConfiguration configuration, ValueData<decimal> dataCarbs, CultureInfo culture)
        {
            TimeLineValueDrawerGeneral.DrawValueToRectangle(canvas, CarbsRect, dataCarbs, TimeLineValueDrawer.PrintCarbSum(culture), configuration, ResourceService);
            TimeLineValueDrawerGeneral.DrawSum(canvas, CarbsRect, TimeLineValueDrawer.PrintCarbSum(culture), ResourceService, dataCarbs.Sum);
        }

        private void DrawPenBasalValues(SKCanvas canvas, IStatisticsConfiguration configuration, ValueData<decimal> penDataValue, CultureInfo culture)
        {
            TimeLineValueDrawerGeneral.DrawValueToRectangle(canvas, BasalRect, penDataValue, TimeLineValueDrawer.PrintPenBasalSum(culture), configuration, ResourceService);
            TimeLineValueDrawerGeneral.DrawSum(canvas, BasalRect, TimeLineValueDrawer.PrintPenBasalSum(culture), ResourceService, penDataValue.Sum);
        }

        /// <summary>
        /// Blood glucose values use the BG-specific drawer, which also receives the patient. The
        /// summary shown is the daily average rather than a sum, formatted in the configured BG
        /// unit.
        /// </summary>
        private void DrawBgValues(SKCanvas canvas, IChartDataTimeLine chartData, ValueDataBg printValuesbG, CultureInfo culture)
        {
            TimeLineValueDrawerBg.DrawValueToRectangle(canvas, BgRect, printValuesbG, TimeLineValueDrawer.PrintBg(culture, chartData.Configuration.BgUnit), chartData.Patient, ResourceService);
            TimeLineValueDrawerBg.DrawSum(canvas, BgRect, TimeLineValueDrawer.PrintBg(culture, chartData.Configuration.BgUnit), ResourceService, printValuesbG.DailyAverage.Value);
        }

        /// <summary>
        /// Draws the rectangle at which the icons for the marker area are placed
        /// Every entry in markersToBePrinted is a key for a set of icons
        /// of the type IMyLifeImageData. Every set of icons are associated with the
        /// corresponding entry in the dictionary and are printed independet from the other sets.
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="rect">
        /// The boundaries of the marker rectangle
        /// </param>
        /// <param name="markersToBePrinted">
        /// different sets of icons which are placed below the markns rectangle
        /// </param>
        /// <param name="noteRectLeft">
        /// offset for the icons so that they are drawn at the correct point relative to timeline x-axis
        /// </param>
        private void DrawMarkerArea(SKCanvas canvas, SKRect rect, Dictionary<string, ISet<MyLifeImageData>> markersToBePrinted, float verticalOffset, float noteRectLeft)
        {
            // verticalOffset is measured from rect.Top; the marker area begins with a bold grey
            // line at that height.
            float markerDrawAreaOffsetX = noteRectLeft;
            canvas.DrawLine(rect.Left, rect.Top + verticalOffset, rect.Right, rect.Top + verticalOffset, new SKPaint
            {
                IsAntialias = true,
                Color = ResourceService.GetColor(MyLifeColor.LightGrey),
                StrokeWidth = GridLinestrokeWidthBold
            });

            // The icons of a line can use the width from rect.Left + noteRectLeft to rect.Right.
            int maxMarkersPerLine = CalcMaxSpaceBlocksPerLine(rect.Left + markerDrawAreaOffsetX, rect.Right, markersToBePrinted);
            // At least 1, because each entry's label also takes one block.
            int numberOfMarkerLines = CalculateMarkerLinesCount(markersToBePrinted, maxMarkersPerLine);

            int lineIndex = 0;
            int lineSpaceBlocksUsed = 0;
            // Fallback size of one block, used when the first entry has no markers; otherwise it
            // is replaced by the first marker's image size.
            float rowHeight = 12.0f;
            float rowWidth = 12.0f;
            float verticalMargin = 2.0f;

            // Only the first marker of the first entry sets the block size, so all marker icons
            // are assumed to share it.
            var firstSetOfMarkers = markersToBePrinted.Keys.FirstOrDefault();
            if (firstSetOfMarkers != null && markersToBePrinted[firstSetOfMarkers] != null && markersToBePrinted[firstSetOfMarkers].FirstOrDefault() != null)
            {
                rowHeight = markersToBePrinted[firstSetOfMarkers].FirstOrDefault().ImageSize.Height;
                rowWidth = markersToBePrinted[firstSetOfMarkers].FirstOrDefault().ImageSize.Width;
            }
            // Heading icon and label sit in the label column, directly under the top line.
            AddIconAndLabelToRectangle(canvas, new SKRect(rect.Left, rect.Top + verticalOffset + verticalMargin, rect.Left + FirstNumberOffset, rect.Top + verticalOffset + verticalMargin + rowHeight), ResourceService.GetImage(MyLifeImage.TimelineMarkerLabel), Resources.TimeLineMarker);
            // Moves verticalOffset to the bottom of the last marker line; CalcCurrentLineRect then
            // counts lines upward from this point.
            verticalOffset += numberOfMarkerLines > 0 ? numberOfMarkerLines * rowHeight : rowHeight;

            // The entries flow one after another along the lines. Each entry draws its label in
            // one block and then its icons, and continues on the next line when the current line
            // fills.
            foreach (string entry in markersToBePrinted.Keys)
            {
                var lineArea = CalcCurrentLineRect(rect, markerDrawAreaOffsetX, rowHeight, verticalOffset, numberOfMarkerLines, lineIndex);
                // The label is placed at the current block position using the common block width
                // rowWidth.
                DrawMarkerLabel(canvas, lineArea, entry, lineSpaceBlocksUsed * rowWidth);

                // The label consumes one block before the icons start.
                lineSpaceBlocksUsed++;
                MarkerLayoutData markerLayoutData = DrawMarkerIconsPerEntry(canvas, lineArea, entry, markersToBePrinted[entry], maxMarkersPerLine, lineSpaceBlocksUsed);

                lineSpaceBlocksUsed = markerLayoutData.SpaceBlocksUsed;

                ISet<MyLifeImageData> leftOverMarkers = markerLayoutData.LeftOverMarkers;

                // When the line is full, the layout moves to the next line, and any markers that
                // did not fit are drawn there from block 0.
                if (lineSpaceBlocksUsed >= maxMarkersPerLine)
                {
                    lineIndex++;
                    lineArea = CalcCurrentLineRect(rect, markerDrawAreaOffsetX, rowHeight, verticalOffset, numberOfMarkerLines, lineIndex);

                    lineSpaceBlocksUsed = 0;
                    if (leftOverMarkers != null && leftOverMarkers.Any())
                    {
                        MarkerLayoutData leftOvermarkerLayoutData = DrawMarkerIconsPerEntry(canvas, lineArea, entry, leftOverMarkers, maxMarkersPerLine, lineSpaceBlocksUsed);
                        lineSpaceBlocksUsed = leftOvermarkerLayoutData.SpaceBlocksUsed;
                    }
                }
            }

            // A single line gets 4 extra pixels before the closing line.
            if (numberOfMarkerLines <= 1) verticalOffset += 4f;

            canvas.DrawLine(rect.Left, rect.Top + verticalOffset, rect.Right, rect.Top + verticalOffset, new SKPaint
            {
                IsAntialias = true,
                Color = ResourceService.GetColor(MyLifeColor.LightGrey),
                StrokeWidth = GridLinestrokeWidthBold
            });
        }

        private static SKRect CalcCurrentLineRect(SKRect rect, float markerDrawAreaOffsetX, float rowHeight, float verticalOffset, int numberOfMarkerLines, int lineIndex)
        {
            var lineLeft = rect.Left + markerDrawAreaOffsetX - MinusOffsetNotesMarkers;
            // The lines are pulled left by MinusOffsetNotesMarkers relative to the notes' left
            // edge.
            var lineTop = rect.Top + verticalOffset - (numberOfMarkerLines - lineIndex) * rowHeight;
            var lineBottom = rect.Top + verticalOffset - (numberOfMarkerLines - lineIndex - 1) * rowHeight;

            var lineArea = new SKRect(lineLeft, lineTop, rect.Right, lineBottom);
            return lineArea;
        }

        /// <summary>
        /// Counts blocks as all markers plus one label block per entry, then divides by blocks per
        /// line and rounds up. For example, 2 entries with 3 and 5 markers give 10 blocks; with 25
        /// per line that is 1 line.
        /// </summary>
        private int CalculateMarkerLinesCount(Dictionary<string, ISet<MyLifeImageData>> markersToBePrinted, int maxMarkersPerLine)
        {
            var numerOfMarkers = markersToBePrinted.Values.Sum(val => val.Count);
            numerOfMarkers += markersToBePrinted.Count;
            int markerLines = (int)Math.Ceiling((double)numerOfMarkers / maxMarkersPerLine);

            // Never returns less than 1, even for an empty dictionary.
            return markerLines > 0 ? markerLines : 1;
        }

        /// <summary>
        /// Returns how many whole icon widths fit between the two x positions. For example, 500
        /// pixels with 12-pixel icons gives floor(41.67) = 41.
        /// </summary>
        private int CalcMaxSpaceBlocksPerLine(float markerAreaLeft, float markerAreaRight, Dictionary<string, ISet<MyLifeImageData>> markersToBePrinted)
        {
            try
            {
                // Throws when the dictionary or its first set is empty; the catch then falls back
                // to the hour-label count.
                var anyMarker = markersToBePrinted.First().Value.First();
                var drawAreaWidth = markerAreaRight - markerAreaLeft;
                var nomElementWidth = anyMarker.ImageSize.Width;

                return (int)Math.Floor(drawAreaWidth / nomElementWidth);
            }
            catch (Exception)
            {
                // Fallback of 25 blocks per line when no marker is available to measure.
                return HoursOfDayLabelCount;
            }
        }
        #endregion

        #region Icons
        /// <summary>
        /// Draws the icons of a marker entry into the current line
        /// and returns the used space blocks together with the markers that did not fit
        /// </summary>
        internal MarkerLayoutData DrawMarkerIconsPerEntry(SKCanvas canvas, SKRect referenceRect, string entryIndex, ISet<MyLifeImageData> markers, int maxLineSpaceBlockCount, int lineSpaceBlocksUsed)
        {

            // Copy of the set; markers are removed from it as they are drawn, so what remains is
            // what did not fit.
            var leftOverMarkerSet = new HashSet<MyLifeImageData>(markers);

            foreach (MyLifeImageData marker in markers)
            {
                // Stops as soon as the line is full and returns the markers still undrawn for the
                // caller to place on the next line.
                if (lineSpaceBlocksUsed >= maxLineSpaceBlockCount)
                {
                    return new MarkerLayoutData { SpaceBlocksUsed = lineSpaceBlocksUsed, LeftOverMarkers = leftOverMarkerSet };
                }

                // Markers without an SVG are skipped: they take no block and stay in the left-over
                // set.
                if (marker.SvgImage != null)
                {
                    // Each icon takes the next block, and x is the block index times the icon
                    // width from the line's left edge. The icon is centered vertically in the
                    // line.
                    float x = referenceRect.Left + lineSpaceBlocksUsed * marker.ImageSize.Width;
                    float y = referenceRect.Bottom - referenceRect.Height / 2 - marker.ImageSize.Height / 2;

                    DrawSvg(canvas, x, y, marker);

                    lineSpaceBlocksUsed++;
                    leftOverMarkerSet.Remove(marker);
                }
            }

            // When every marker has been processed, LeftOverMarkers is left unset.
            return new MarkerLayoutData { SpaceBlocksUsed = lineSpaceBlocksUsed };
        }

        /// <summary>
        /// Draw the label for an timeline marker entry
        /// </summary>
        /// <param name="canvas">
        /// The <see cref="SKCanvas"/> on which the rectangle is drawn
        /// </param>
        /// <param name="referenceRect">
        /// The rectangle boundaries, which is used to calculate the offsets
        /// </param>
        /// <param name="outputText">
        /// The text to be printed
        /// </param>
        /// <param name="hOffset">
        /// The horizontal offset is used to print the correct label above the marker set
        /// </param>
        private void DrawMarkerLabel(SKCanvas canvas, SKRect referenceRect, string outputText, float hOffset)
        {
            // The entry text is drawn with a trailing colon, in the notes font.
            SKPaint noteFontSKPaint = ResourceService.GetFont(MyLifeFont.TimeLineNote);
            string inspoString = outputText + ":";
            // Shorter texts get a few pixels of extra indent, chosen by their length including the
            // colon.
            var localHOffset = GetOffsetForTextSize(inspoString.Length);

            var noteTextPath = new SKPath();
            SKRect textTextBound = new SKRect();

            noteFontSKPaint.MeasureText(inspoString, ref textTextBound);
            // Places the baseline at the line's vertical middle plus half of the measured text
            // height, with both halves floored to whole pixels.
            var vCenterOfArea = referenceRect.Top + (int)Math.Floor(referenceRect.Height / 2) + (int)Math.Floor(textTextBound.Height / 2);
            noteTextPath.MoveTo(
                referenceRect.Left + hOffset + localHOffset,
                vCenterOfArea);

            noteTextPath.LineTo(referenceRect.Right, vCenterOfArea);
            canvas.DrawTextOnPath(inspoString, noteTextPath, 0, 0, noteFontSKPaint);
        }

        /// <summary>
        /// Length 1 or 2 gives 6 pixels, 3 gives 3, 4 gives 1, and anything longer gives 0. For
        /// example, "7:" has length 2 and is indented 6 pixels.
        /// </summary>
        private float GetOffsetForTextSize(int txtLength)
        {
            switch (txtLength)
            {
                case 1:
                    return 6f;
                case 2:
                    return 6f;
                case 3:
                    return 3f;
                case 4:
                    return 1f;
                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Direct rendering of the icons,
        /// at the cordinates (x,y) onto the skia surface/canvas
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="x">
        /// The x coordinate of the upper left corner of the rectangle into which the icon is drawn
        /// </param>
        /// <param name="y">
        /// The y coordinate of the upper left corner of the rectangle into which the icon is drawn
        /// </param>
        /// <param name="marker">
        /// The icon/marker/image
        /// </param>
        private static void DrawSvg(SKCanvas canvas, float x, float y, MyLifeImageData marker)
        {
            // Draws the SVG picture with its top-left corner at (x, y) and its width matched to
            // ImageSize.Width.
            var svgPicture = marker.SvgImage.Picture;

            canvas.Translate(x, y);

            // A single uniform factor keeps the picture's aspect ratio. For example, a 24-wide
            // picture drawn at width 12 is scaled by 0.5.
            float scaleFactor = marker.ImageSize.Width / svgPicture.CullRect.Width;
            SKMatrix scaleMatrix = SKMatrix.MakeScale(scaleFactor, scaleFactor);
            canvas.DrawPicture(marker.SvgImage.Picture, ref scaleMatrix);

            // Sets the canvas matrix back to identity, not to whatever it was before the call;
            // later drawing relies on it being untransformed.
            canvas.ResetMatrix();
        }
        #endregion

        #region Notes
        /// <summary>
        /// Print the notes which relies below the graph,
        /// but above the markers area
        /// </summary>
        /// <param name="canvas">
        /// The references <see cref="SKCanvas"/>
        /// </param>
        /// <param name="rect">
        /// The Rectangle on which the graph and its surrounding outlines are placed
        /// </param>
        /// <param name="noteRect">
        /// The rectangle of a single note line
        /// </param>
        /// <param name="lines">
        /// The different lines of notes which should be printed
        /// </param>
        /// <param name="noGrid">
        /// If <c>true</c> no grid was drawn, so the notes start directly at the top of <paramref name="rect"/>
        /// </param>
        /// <returns>the vertical offset below the printed notes</returns>
        private float DrawNotesArea(SKCanvas canvas, SKRect rect, SKRect noteRect, IEnumerable<string> lines, bool noGrid)
        {
            //Space between the last TimeLine - Axis and the Icon/Label
            float verticalOffset = noGrid ? 5 : noteRect.Bottom;
            // Without a grid the heading icon sits 2 pixels below rect.Top and is one note line
            // tall; with a grid its position comes from noteRect, relative to rect.Top.
            var verticalOffsetForIconAndLabel = 2f;
            // With a grid the icon rectangle spans from noteRect.Top to noteRect.Bottom plus one
            // note height, measured from rect.Top.
            var iconTop = noGrid ? rect.Top + verticalOffsetForIconAndLabel : rect.Top + noteRect.Top;
            var iconBottom = noGrid ? rect.Top + verticalOffsetForIconAndLabel + (noteRect.Height) : rect.Top + noteRect.Bottom + noteRect.Height;

            //Icon with Label
            AddIconAndLabelToRectangle(canvas, new SKRect(rect.Left, iconTop, rect.Left + FirstNumberOffset, iconBottom),
                                                        ResourceService.GetImage(MyLifeImage.TimelineNotesLabel),
                                                        Resources.TimeLineNotes);

            //Notes Content
            var linesPrinted = DrawNotesContent(canvas, lines, rect.Left + noteRect.Left, verticalOffset + rect.Top, noteRect);

            // The returned offset is relative to rect.Top and accounts for at least one line. For
            // example, a noteRect bottom of 120, a height of 10 and 3 notes give 150, which
            // DrawMarkerArea uses as its starting offset.
            verticalOffset += linesPrinted * noteRect.Height;

            return verticalOffset;
        }

        /// <summary>
        /// Draws each note on its own baseline starting at verticalOffset, advancing by
        /// noteRect.Height per line, with the text trimmed and limited to a path of noteRect.Width.
        /// </summary>
        private int DrawNotesContent(SKCanvas canvas, IEnumerable<string> lines, float horizontalOffset, float verticalOffset, SKRect noteRect)
        {
            using (SKPaint noteFontSKPaint = ResourceService.GetFont(MyLifeFont.TimeLineNote))
            {
                foreach (string completePart in lines)
                {
                    using (var noteTextPath = new SKPath())
                    {
                        noteTextPath.MoveTo(horizontalOffset, verticalOffset);
                        noteTextPath.LineTo(horizontalOffset + noteRect.Width, verticalOffset);
                        DrawAverageNoteText(canvas, noteFontSKPaint, completePart.Trim(), noteTextPath);
                    }

                    verticalOffset += noteRect.Height;
                }

                // Reports 1 when there are no notes, so the notes area keeps the height of one
                // empty line.
                return lines.Any() ? lines.Count() : 1;
            }
        }

        /// <summary>
        /// Draw note which contains bold numbered indices for averagevalue information for regular and nonregular day type
        /// </summary>
        /// <param name="canvas">The references<see cref="SKCanvas"/></param>
        /// <param name="paint">The SKPaint containing the font information</param>
        /// <param name="completePart">The complete note string which is to be splitted into the text for the notepad and the averagevalue index</param>
        /// <param name="textPath">The references SKPath</param>
        private void DrawAverageNoteText(SKCanvas canvas, SKPaint paint, string completePart, SKPath textPath)
        {
            // hOffset advances by each part's measured width, so the parts follow each other
            // without gaps along the path.
            float hOffset = 0;
            var splittedNoteText = completePart.Split(AverageIndexSeparator);

            for (int stringCount = 0; stringCount < splittedNoteText.Length; stringCount++)
            {
                // Odd positions (1, 3, ...) are index numbers: they use the index font and are
                // raised by half the note text size. For example, "avg", separator, "1",
                // separator, " more" draws "1" raised between two normal parts. A note with no
                // separator is drawn as one normal part.
                if ((stringCount + 1) % 2 == 0)
                {
                    using (var boldfontpaint = ResourceService.GetFont(MyLifeFont.TimeLineIndex))
                    {
                        canvas.DrawTextOnPathAt(splittedNoteText[stringCount], textPath, hOffset, -paint.TextSize / 2, boldfontpaint);
                        hOffset += boldfontpaint.MeasureText(splittedNoteText[stringCount]);
                    }
                }
                else
                {
                    canvas.DrawTextOnPathAt(splittedNoteText[stringCount], textPath, hOffset, 0, paint);
                    hOffset += paint.MeasureText(splittedNoteText[stringCount]);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only called when the grid is drawn. It stripes all five rows, draws the separators below
        /// them and puts an icon and label in each row's label column.
        /// </summary>
        private void DrawGridWithLabels(SKCanvas canvas, int xTimeAxisLabelsCount, TherapyType therapyType)
        {
            DrawRectangleAsGrid(canvas, BgRect, FirstNumberOffset, xTimeAxisLabelsCount, LastNumberOffset);
            DrawRectangleAsGrid(canvas, CarbsRect, FirstNumberOffset, xTimeAxisLabelsCount, LastNumberOffset);
            DrawRectangleAsGrid(canvas, BolusRect, FirstNumberOffset, xTimeAxisLabelsCount, LastNumberOffset);
            DrawRectangleAsGrid(canvas, BasalRect, FirstNumberOffset, xTimeAxisLabelsCount, LastNumberOffset);
            DrawRectangleAsGrid(canvas, ExcerciseRect, FirstNumberOffset, xTimeAxisLabelsCount, LastNumberOffset);

            // Thin lines separate the rows, and the bold line under the exercise row closes the
            // block.
            DrawSeparationLines(canvas, BgRect, GridLinestrokeWidthNormal);
            DrawSeparationLines(canvas, CarbsRect, GridLinestrokeWidthNormal);
            DrawSeparationLines(canvas, BolusRect, GridLinestrokeWidthNormal);
            DrawSeparationLines(canvas, BasalRect, GridLinestrokeWidthNormal);
            DrawSeparationLines(canvas, ExcerciseRect, GridLinestrokeWidthBold);

            // Labels are drawn after the stripes; the stripes start at FirstNumberOffset, so the
            // label column stays unstriped.
            AddIconAndLabelToRectangle(canvas, BgRect, ResourceService.GetImage(MyLifeImage.TimelineBgLabel), Resources.TimeLineBg);
            AddIconAndLabelToRectangle(canvas, CarbsRect, ResourceService.GetImage(MyLifeImage.TimelineCarbsLabel), Resources.TimeLineCarbs);
            AddIconAndLabelToRectangle(canvas, BolusRect, ResourceService.GetImage(MyLifeImage.TimelineBolusLabel), Resources.TimeLineBolus);
            // The basal row shows a different icon for pump therapy than for any other therapy,
            // while the label text stays the same.
            if (therapyType == TherapyType.Pump)
            {
                AddIconAndLabelToRectangle(canvas, BasalRect, ResourceService.GetImage(MyLifeImage.TimelineBasalLabel), Resources.TimeLineBasal);
            }
            else
            {
                AddIconAndLabelToRectangle(canvas, BasalRect, ResourceService.GetImage(MyLifeImage.TimelineBasalPenLabel), Resources.TimeLineBasal);
            }
            AddIconAndLabelToRectangle(canvas, ExcerciseRect, ResourceService.GetImage(MyLifeImage.TimelineExerciseLabel), Resources.TimeLineExercise);
        }

        /// <summary>
        /// Lays the rows out from rect.Top only; rect's height is not used. With Top 0 the axis
        /// spans 0 to 11, BG 12 to 25.75, carbs 26.5 to 40.5, bolus 41.25 to 55.25, basal 56 to 76
        /// and exercise 76.75 to 91, with the bold line below at 91 to 92.
        /// </summary>
        private void IntializeBasicRectangles(SKRect rect)
        {
            // The axis bar is fixed at 11 pixels tall.
            TimelineTimeXAxisRect = new SKRect(rect.Left, rect.Top, rect.Right, rect.Top + 11);

            // Each row is chained from the previous one, so changing one height or stroke width
            // moves every row below it.
            BgRect = InitializeTimeLineRect(TimelineTimeXAxisRect, GridLineRegularHeight, GridLinestrokeWidthBold, GridLinestrokeWidthNormal);
            CarbsRect = InitializeTimeLineRect(BgRect, GridLineRegularHeight, GridLinestrokeWidthNormal, GridLinestrokeWidthNormal);
            BolusRect = InitializeTimeLineRect(CarbsRect, GridLineRegularHeight, GridLinestrokeWidthNormal, GridLinestrokeWidthNormal);
            BasalRect = InitializeTimeLineRect(BolusRect, GridLineExtendedHeight, GridLinestrokeWidthNormal, GridLinestrokeWidthNormal);
            ExcerciseRect = InitializeTimeLineRect(BasalRect, GridLineRegularHeight, GridLinestrokeWidthNormal, GridLinestrokeWidthBold);
        }

        /// <summary>
        /// Fills the axis bar light grey, writes the date in the label column and then the hour
        /// numbers.
        /// </summary>
        private void DrawTimelineXAxis(SKCanvas canvas, IChartDataTimeLine chartData, int[] xTimeAxisLabels)
        {
            canvas.DrawRect(TimelineTimeXAxisRect, new SKPaint
            {
                Color = ResourceService.GetColor(MyLifeColor.LightGrey),
                IsStroke = false
            });

            var languageCultureInfo = new CultureInfo(chartData.Configuration.LanguageCode);
            // "ddd" gives the abbreviated weekday name and "d" the short date pattern of the
            // configured culture.
            AddLabelToRectangle(canvas, TimelineTimeXAxisRect, chartData.Date.ToString("ddd", languageCultureInfo), chartData.Date.ToString("d", languageCultureInfo));

            DrawTimeLineChartXAxisLabels(canvas, xTimeAxisLabels, FirstNumberOffset, LastNumberOffset);
        }

        /// <summary>
        /// Draws a graph of a basalrate distribution
        /// </summary>
        /// <param name="canvas">The references <see cref="SKCanvas"/></param>
        /// <param name="basalRect">The rectangle of the basal row</param>
        /// <param name="basalData">The contents of the basal data list (time and basal value pairs)</param>
        /// <param name="basalValuePrinter">Formats a basal value for the label</param>
        private void CreateBasalGraph(SKCanvas canvas, SKRect basalRect, Dictionary<int, PrintableValue<BasalrateValue>> basalData, Func<decimal?, string> basalValuePrinter)
        {
            // The graph area is inset by FirstNumberOffset on the left, 41 pixels on the right
            // (space for the basal sum) and half a pixel at the top and bottom.
            var basalTimelineRect = new SKRect
            {
                Bottom = basalRect.Bottom - 0.5f,
                Left = basalRect.Left + FirstNumberOffset,
                Right = basalRect.Right - 41f,
                Top = basalRect.Top + 0.5f
            };

            using (SKPaint basalLinePaint = new SKPaint
            {
                IsAntialias = true,
                Color = ResourceService.GetColor(MyLifeColor.Purple),
                StrokeWidth = 1f,
                StrokeCap = SKStrokeCap.Round
            })
            {
                //Initialization
                float yAxisPostion = 0;
                var x0AxisPostion = 0f;
                var x1AxisPostion = 0f;

                var tolerance = 1.1m;
                // Scales to 110% of the day's highest rate. An empty dictionary or all-null values
                // make Max return null, which becomes 0.
                var currentDayBasalMax = basalData.Values.Max(elem => elem.Value.Value) * tolerance ?? 0m;

                //Creating the graph
                for (int elementCount = 0; elementCount < basalData.Count; elementCount++)
                {
                    // The color is reset per entry from its own temporary flag, which also undoes
                    // any orange that the previous iteration's connector set on this shared paint.
                    basalLinePaint.Color = ResourceService.GetColor(basalData[elementCount].Value.Temporary ? MyLifeColor.Orange : MyLifeColor.Blue);

                    // When both this entry and the previous one have no value, no vertical
                    // connector is drawn between them.
                    bool isConsecutiveNull = elementCount != 0 && (basalData[elementCount].Value.Value == null && basalData[elementCount - 1].Value.Value == null);

                    //First Line
                    if (elementCount == 0)
                    {
                        // Keys are looked up as 0 to Count-1, so they must be exactly those
                        // integers. Entry 0 is drawn from its time to the right edge of the graph.
                        x0AxisPostion = DrawFirstBasalLine(canvas, x0AxisPostion, basalTimelineRect, basalData[elementCount].Timestamp, basalData[elementCount].Value, basalLinePaint, ref x1AxisPostion, ref yAxisPostion, currentDayBasalMax);
                        var notesIndex = basalData[elementCount].NotesIndex > 0 ? basalData[elementCount].NotesIndex.ToString() : "";
                        
                        DrawFirstBasalLineText(canvas, basalTimelineRect, yAxisPostion, x0AxisPostion, basalValuePrinter(basalData[elementCount].Value.Value), notesIndex);
                    }

                    //Next Lines
                    if (elementCount > 0)
                    {
                        // The previous entry's temporary flag decides whether the connector at its
                        // start is redrawn in orange.
                        var temporaryBasal = basalData[elementCount - 1].Value.Temporary;

                        // Each later entry is drawn from its own time rightward to the previous
                        // entry's x, so the steps join up only when entries run from latest to
                        // earliest.
                        x0AxisPostion = DrawAllOtherBasalLines(canvas, x0AxisPostion, basalTimelineRect, basalData[elementCount].Timestamp, basalData[elementCount].Value, x1AxisPostion, basalLinePaint, yAxisPostion, ref yAxisPostion, temporaryBasal, currentDayBasalMax, isConsecutiveNull);
                        var notesIndex = basalData[elementCount].NotesIndex > 0 ? basalData[elementCount].NotesIndex.ToString() : "";
                        DrawAllOtherBasalLineText(canvas, basalTimelineRect, yAxisPostion, x0AxisPostion, x1AxisPostion, basalValuePrinter(basalData[elementCount].Value.Value), notesIndex);
                    }

                    // The current start becomes the right end of the next, earlier entry's line.
                    x1AxisPostion = x0AxisPostion;
                }
            }
        }

        /// <summary>
        /// The label area spans the step between this entry's start and the previous entry's start,
        /// from the graph top down to the step's height.
        /// </summary>
        private void DrawAllOtherBasalLineText(SKCanvas canvas, SKRect basalTimelineRect, float yAxisPostion, float x0AxisPostion, float x1AxisPostion, string formatedCurrentBasalValue, string basalNotesIndex)
        {
            SKRect bounds = new SKRect
            {
                Bottom = basalTimelineRect.Bottom - yAxisPostion,
                Left = basalTimelineRect.Left + x0AxisPostion,
                Right = basalTimelineRect.Left + x1AxisPostion,
                Top = basalTimelineRect.Top
            };
            DrawsBasalText(canvas, formatedCurrentBasalValue, bounds, basalNotesIndex);
        }

        /// <summary>
        /// Draws one step as a horizontal line at its rate plus a vertical connector at its right
        /// end, and returns the step's x, measured from the graph's left edge.
        /// </summary>
        private float DrawAllOtherBasalLines(SKCanvas canvas, float x0AxisPostion, SKRect basalTimelineRect, DateTime basalTimeStamp, BasalrateValue currentBasalValue, float x1AxisPostion, SKPaint basalLinePaint, float previousYAxisPostion, ref float yAxisPostion, bool isPreviousBasalTemporary, decimal currentDayBasalMax, bool isConsecutiveNull)
        {
            int minsInDay = 1440;
            int basalMin = 0;
            var basalMax = currentDayBasalMax;

            SKPaint outOfRangeLinePaint = new SKPaint
            {
                IsAntialias = true,
                Color = ResourceService.GetColor(MyLifeColor.Red),
                StrokeWidth = 1f,
                StrokeCap = SKStrokeCap.Round
            };

            // Sets yAxisPostion to this entry's height. previousYAxisPostion is passed separately
            // because yAxisPostion is overwritten here.
            x0AxisPostion = CalculateBasalLineCoordinates(basalTimelineRect, basalTimeStamp, currentBasalValue, out yAxisPostion, basalMax, minsInDay, basalMin);

            // Entries without a value draw no horizontal line and sit at height 0 for the
            // connector.
            if (currentBasalValue.Value != null)
            {
                canvas.DrawLine(
                    basalTimelineRect.Left + x0AxisPostion,
                    basalTimelineRect.Bottom - yAxisPostion,
                    basalTimelineRect.Left + x1AxisPostion,
                    basalTimelineRect.Bottom - yAxisPostion,
                    currentBasalValue.Value > basalMax || currentBasalValue.Value < 0 ? outOfRangeLinePaint : basalLinePaint
                );
            }

            // The connector joins the previous step's height to this one at the previous entry's
            // x.
            if (!isConsecutiveNull)
            {
                canvas.DrawLine(basalTimelineRect.Left + x1AxisPostion, basalTimelineRect.Bottom - yAxisPostion, basalTimelineRect.Left + x1AxisPostion, basalTimelineRect.Bottom - previousYAxisPostion, basalLinePaint);
            }

            // Redraws the same connector in orange when the previous step was temporary; the color
            // change persists on the shared paint until the next iteration resets it.
            if (isPreviousBasalTemporary && !isConsecutiveNull)
            {
                basalLinePaint.Color = ResourceService.GetColor(MyLifeColor.Orange);
                canvas.DrawLine(basalTimelineRect.Left + x1AxisPostion, basalTimelineRect.Bottom - yAxisPostion, basalTimelineRect.Left + x1AxisPostion, basalTimelineRect.Bottom - previousYAxisPostion, basalLinePaint);
            }

            return x0AxisPostion;
        }

        /// <summary>
        /// Maps the time of day to x and the rate to height; the date part of the timestamp is
        /// ignored.
        /// </summary>
        private static float CalculateBasalLineCoordinates(SKRect basalTimelineRect, DateTime basalTimeStamp, BasalrateValue currentBasalValue, out float yAxisPostion, decimal basalMax, int minsInDay, int basalMin)
        {
            // Minutes since midnight times the width per minute. For example, 480 pixels wide at
            // 06:30 gives 480 / 1440 × 390 = 130.
            float x0AxisPostion = basalTimelineRect.Width / minsInDay * (basalTimeStamp.Hour * 60 + basalTimeStamp.Minute);

            if (currentBasalValue.Value != null)
            {
                // Height is the rate times the graph height divided by the rounded-up maximum. For
                // example, a maximum of 2.42 rounds to 3, so with a height of 19 a rate of 1.5
                // gives 9.5. Zero and null both map to the bottom.
                yAxisPostion = currentBasalValue.Value == 0 ? basalMin : (basalTimelineRect.Height / (float)Math.Ceiling(basalMax)) * (float)currentBasalValue.Value.Value;
            }
            else
            {
                yAxisPostion = basalMin;
            }

            return x0AxisPostion;
        }

        /// <summary>
        /// The first entry's label area runs from its start to the right edge of the graph, above
        /// its step.
        /// </summary>
        private void DrawFirstBasalLineText(SKCanvas canvas, SKRect basalTimelineRect, float yAxisPostion, float x0AxisPostion, string formatedCurrentBasalValue, string basalNotesIndex)
        {
            SKRect bounds = new SKRect
            {
                Bottom = basalTimelineRect.Bottom - yAxisPostion,
                Left = basalTimelineRect.Left + x0AxisPostion,
                Right = basalTimelineRect.Right,
                Top = basalTimelineRect.Top
            };
            DrawsBasalText(canvas, formatedCurrentBasalValue, bounds, basalNotesIndex);
        }

        /// <summary>
        /// Draws the step of entry 0 from its time to the right edge; there is no previous step, so
        /// no connector is drawn.
        /// </summary>
        private float DrawFirstBasalLine(SKCanvas canvas, float x0AxisPostion, SKRect basalTimelineRect, DateTime basalTimeStamp, BasalrateValue currentBasalValue, SKPaint basalLinePaint, ref float x1AxisPostion, ref float yAxisPostion, decimal currentDayBasalMax)
        {
            int minsInDay = 1440;
            int basalMin = 0;
            var basalMax = currentDayBasalMax;

            SKPaint outOfRangeLinePaint = new SKPaint
            {
                IsAntialias = true,
                Color = ResourceService.GetColor(MyLifeColor.Red),
                StrokeWidth = 1f,
                StrokeCap = SKStrokeCap.Round
            };

            // Computes this entry's x and, through the out parameter, its height.
            x0AxisPostion = CalculateBasalLineCoordinates(basalTimelineRect, basalTimeStamp, currentBasalValue, out yAxisPostion, basalMax, minsInDay, basalMin);

            // The caller's x1 is set to the same start so that the next entry's line ends here.
            x1AxisPostion = x0AxisPostion;

            if (currentBasalValue.Value != null)
            {
                canvas.DrawLine(
                    basalTimelineRect.Left + x0AxisPostion,
                    basalTimelineRect.Bottom - yAxisPostion,
                    basalTimelineRect.Right,
                    basalTimelineRect.Bottom - yAxisPostion,
                    currentBasalValue.Value > basalMax || currentBasalValue.Value < 0 ? outOfRangeLinePaint : basalLinePaint
                );
            }

            return x0AxisPostion;
        }

        /// <summary>
        /// Centers the value and its optional note index together in bounds, with the index drawn
        /// right after the value and 3 pixels higher.
        /// </summary>
        private void DrawsBasalText(SKCanvas canvas, string formattedCurrentBasalValue, SKRect bounds, string basalNotesIndex)
        {
            SKRect noteTextBounds = new SKRect();
            SKRect indexTextBounds = new SKRect();
            int yOffset = 3;

            SKPaint basalPaint = ResourceService.GetFont(MyLifeFont.TimeLineDataLabelNormalFont);
            SKPaint indexPaint = ResourceService.GetFont(MyLifeFont.TimeLineIndex);

            bool hasIndex = !string.IsNullOrEmpty(basalNotesIndex);
            indexPaint.MeasureText(basalNotesIndex, ref indexTextBounds);
            basalPaint.MeasureText(formattedCurrentBasalValue, ref noteTextBounds);

            // preOffset is half the combined width, so the left edge is MidX minus preOffset.
            // localPosition puts the index start at MidX + (valueWidth - indexWidth) / 2, which
            // equals left + valueWidth. For example, widths 20 and 6 at MidX 100 give a left edge
            // of 87 and an index start of 107.
            var preOffset = (noteTextBounds.Width + (hasIndex ? indexPaint.MeasureText(basalNotesIndex) : 0)) / 2;
            var localPosition = (noteTextBounds.Width - (hasIndex ? indexPaint.MeasureText(basalNotesIndex) : 0)) / 2;

            var left = bounds.MidX - preOffset;

            // When the text fits between the graph top and the step line, it is drawn 2 pixels
            // above the line; otherwise it is drawn 8 pixels below it.
            if (noteTextBounds.Height < (bounds.Bottom - bounds.Top))
            {
                SKPath timeArrowPath = new SKPath();
                timeArrowPath.MoveTo(left, bounds.Bottom - 2);
                timeArrowPath.LineTo(left + noteTextBounds.Width, bounds.Bottom - 2);

                canvas.DrawTextOnPath(formattedCurrentBasalValue, timeArrowPath, 0, 0, basalPaint);

                if (hasIndex)
                {
                    SKPath notesIndexArrow = new SKPath();
                    // The index baseline is yOffset pixels above the value's baseline, so it reads
                    // as raised.
                    notesIndexArrow.MoveTo(bounds.MidX + localPosition, bounds.Bottom - 2 - yOffset);
                    notesIndexArrow.LineTo(bounds.MidX + localPosition + indexTextBounds.Width, bounds.Bottom - 2 - yOffset);
                    canvas.DrawTextOnPath(basalNotesIndex, notesIndexArrow, 0, 0, indexPaint);
                }
            }
            else
            {
                SKPath timeArrowPath = new SKPath();
                // Text that does not fit above a step, for example a label on a line near the top
                // of the graph, is drawn below that line.
                timeArrowPath.MoveTo(left, bounds.Bottom + 8);
                timeArrowPath.LineTo(left + noteTextBounds.Width, bounds.Bottom + 8);

                canvas.DrawTextOnPath(formattedCurrentBasalValue, timeArrowPath, 0, 0, basalPaint);

                if (hasIndex)
                {
                    SKPath notesIndexArrow = new SKPath();
                    notesIndexArrow.MoveTo(bounds.MidX + localPosition, bounds.Bottom + 8 - yOffset);
                    notesIndexArrow.LineTo(bounds.MidX + localPosition + indexTextBounds.Width, bounds.Bottom + 8 - yOffset);
                    canvas.DrawTextOnPath(basalNotesIndex, notesIndexArrow, 0, 0, indexPaint);
                }
            }
        }
        #endregion
        #endregion
    }
}
