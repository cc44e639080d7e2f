using System;
using System.Collections.Generic;
using System.Linq;
using IxraRel.CommonDataModel;
using IxraRel.Services;
using SkiaSharp;

namespace IxraRel
{
    /// <summary>
    /// Timeline drawer for blood glucose values. Unlike the general drawer, it colours each value
    /// against the patient's target range, and it averages several readings in one hour rather than
    /// summing them.
    /// </summary>
    internal class TimeLineValueDrawerBg : TimeLineValueDrawer
    {
        /// <summary>
        /// draws the values to the timeline (they can't be drawn directly in the WriteTimeLine function because they might overlap and thus the
        /// function needs to know the neighbouring values to decide how the single values should be displayed
        /// </summary>
        /// <param name="canvas">The canvas the values are drawn on (will be the timeline when called in the WriteTimeLine function)</param>
        /// <param name="referenceRect">The rectangle the values should be drawn in (will be the timeline when called in the WriteTimeLine function)</param>
        /// <param name="printValues">The values that should be drawn; all the values have to be prepared already with it being overlapped or not and it being an average or not</param>
        /// <param name="bgPrinter">A function that takes the Bg value and converts it into a string which the function uses to draw the actual number</param>
        /// <param name="patient">The patient (used for the style of the numbers in order to color the value red/orange/green for LOW/TARGET/HIGH values)</param>
        /// <param name="resourceService">The resource service that should be used to provide all the needed resources for creating the Pdf report</param>
        public static void DrawValueToRectangle(SKCanvas canvas, SKRect referenceRect, ValueDataBg printValues,
            Func<decimal, string> bgPrinter, IPatient patient, ResourceService resourceService)
        {
            var valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataLabelNormalFont);
            var indexPaint = resourceService.GetFont(MyLifeFont.TimeLineIndex);
            var averagePaint = resourceService.GetFont(MyLifeFont.TimeLineDataLabelAveragePaint);
            // The previous value's offset and overlap flag are carried through the loop. So keys
            // must be visited in ascending order, and a skipped hour leaves this state unchanged.
            float prevOverlapOffset = 0;
            var prevOverlappedWithNextValue = false;
            var textPath = CreateTextPath(referenceRect, valuePaint);

            //Draw all the values in the dictionary on the given canvas and rectangle
            for (var i = 0; i < 25; i++)
            {
                if (!printValues.Values.ContainsKey(i))
                    continue;

                var printValue = printValues.Values[i];

                //Adapt the paint to mark the values as high/low or normal
                var adaptedPaint = AdaptPaintForValue(patient.TargetBgLower, patient.TargetBgUpper, printValue.Value, resourceService);

                //Check if this value will overlap with the next one in case the spaces between the hour markers are too tight
                var overlapWithNextValue = false;
                if (i < 25 && printValues.Values.ContainsKey(i + 1))
                {
                    overlapWithNextValue = CheckPrintableValueOverlap(
                        printValues.Values, i, i + 1, referenceRect, bgPrinter, adaptedPaint,
                        indexPaint, averagePaint);
                }

                var overlapOffset = GetHorizontalOverlapOffset(overlapWithNextValue, prevOverlappedWithNextValue, prevOverlapOffset);
                DrawValue(canvas, textPath, overlapOffset, referenceRect,
                    i, printValue, bgPrinter, adaptedPaint, indexPaint, averagePaint);

                prevOverlappedWithNextValue = overlapWithNextValue;
                prevOverlapOffset = overlapOffset;
            }
        }

        /// <summary>
        /// Draws a single average sum into the table column that it belongs to. The position is fix so it will always be drawn at the far right of the column (one pixel above the column's bottom border)
        /// </summary>
        /// <param name="canvas">The canvas the value should be drawn on</param>
        /// <param name="referenceRect">The rectangle the value should be drawn in</param>
        /// <param name="valuePrinter">The printer that formats the value</param>
        /// <param name="resourceService">The service that provides the resources (fonts)</param>
        /// <param name="sum">The sum that should be printed</param>
        internal static void DrawSum(SKCanvas canvas, SKRect referenceRect, Func<decimal, string> valuePrinter, ResourceService resourceService, decimal sum)
        {
            var valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataValueBoldFont);
            valuePaint.TextAlign = SKTextAlign.Right;
            var textPath = new SKPath();
            // The path runs from x = 3 to the rectangle's right edge at its vertical centre. The
            // sum is right-aligned on it, and the -2 horizontal offset shifts it 2 units left.
            textPath.MoveTo(3, GetVerticalCenter(referenceRect, valuePaint));
            textPath.LineTo(referenceRect.Right, GetVerticalCenter(referenceRect, valuePaint));
            var printSum = valuePrinter(sum);
            canvas.DrawTextOnPath(printSum, textPath, -2, 0, valuePaint);
        }

        //Get the paint for the value based on the patient's set target area
        private static SKPaint AdaptPaintForValue<T>(int lowerTarget, int upperTarget, T valueToPrint, ResourceService resourceService) where T : struct
        {
            SKPaint valuePaint;
            // When both bounds are negative there is no target range, so the plain font is used.
            // The bounds are inclusive: a value equal to either bound counts as in target and gets
            // the green font.
            if (lowerTarget < 0 && upperTarget < 0)
            {
                valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataValueNormalFont);
            }
            else if (Convert.ToInt32(valueToPrint) < lowerTarget)
            {
                // Convert.ToInt32 rounds a decimal to the nearest integer, with ties going to the
                // even integer, before comparing. With a lower bound of 70, 69.5 becomes 70 and is
                // green, while 69.4 becomes 69 and is red.
                valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataValueBoldRedFont);
            }
            else if (Convert.ToInt32(valueToPrint) > upperTarget)
            {
                valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataValueBoldOrangeFont);
            }
            else
            {
                valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataValueBoldGreenFont);
            }

            return valuePaint;
        }

        /// <summary>
        /// Adds trouble indicators to the values in the time line and groups bg values with the same timestamps together (so
        /// that possible bg values have an average)
        /// </summary>
        /// <param name="bgValues">The bg values that should go into the time line</param>
        /// <param name="bgPrinter">A function that takes the raw BG value and converts it into a string in the required format</param>
        /// <param name="notesCursor">The current position of the notes cursor (required if there are values in the time line that already have been created/drawn)</param>
        /// <param name="resourceService"></param>
        /// <returns>A dictionary containing all PrintableValues the time line will contain and all the values the daily average line will contain</returns>
        internal static ValueDataBg DetermineAndGroupPrintBgValues(IEnumerable<BgValue> bgValues,
            Func<decimal, string> bgPrinter, int notesCursor, int markerCursor, ResourceService resourceService)
        {
            // Each hour filters bgValues again, and every Any, Count and First call re-runs that
            // query. So bgValues must yield the same items each time it is enumerated.
            var printValues = new Dictionary<int, PrintableValue<decimal>>();

            for (var i = 0; i < 25; i++)
            {
                var valuesForHour = bgValues.Where(val => val.Timestamp.Hour == i);
                if (!valuesForHour.Any())
                    continue;

                // An hour with notes or markers takes the next note index and the next marker
                // index. Both cursors advance together. They are value parameters, so the caller
                // never sees the advanced positions.
                var indexOfNote = HasNotes<BgValue, int>(valuesForHour) || HasMarkers(valuesForHour) ? notesCursor++ : -1;
                var indexOfMarker = HasNotes<BgValue, int>(valuesForHour) || HasMarkers(valuesForHour) ? markerCursor++ : -1;
                PrintableValue<decimal> printableValue;
                if (valuesForHour.Count() == 1)
                {
                    printableValue = new PrintableValue<decimal>(valuesForHour.First().Value, false, valuesForHour.First().Timestamp, indexOfNote, indexOfMarker)
                    {
                        Note = GetNote<BgValue, int>(valuesForHour)
                    };
                }
                else
                {
                    // An averaged hour always gets an index, even without notes or markers,
                    // because its note lists the individual readings. With a printer writing whole
                    // numbers, readings 120 and 140 give the note "120 + 140".
                    if (indexOfNote == -1)
                    {
                        indexOfNote = notesCursor++;
                        indexOfMarker = markerCursor++;
                    }
                    printableValue = GetPrintableValueForAverage(valuesForHour, indexOfNote, indexOfMarker, 0);
                    // If the hour also has notes, they follow the list of readings after
                    // NotesSeparator.
                    printableValue.Note = GetValuesNoteForAverage(valuesForHour, bgPrinter) +
                                          (HasNotes<BgValue, int>(valuesForHour) ? NotesSeparator + GetNote<BgValue, int>(valuesForHour) : "");
                }
                // Marker icon sets are added for both single and averaged hours.
                AddMarkersWithIconsByBg(printableValue, valuesForHour, resourceService);
                printValues.Add(i, printableValue);
            }
            // The daily average is taken over all readings, not over the hourly averages. MinValue
            // and the -1 indices give it no time, note or marker.
            var sum = CalculationUtils.CalculateAverage(bgValues, 0);
            var dailyAverageValue = new PrintableValue<decimal>(sum, false, DateTime.MinValue, -1, -1);
            return new ValueDataBg()
            {
                Values = printValues,
                DailyAverage = dailyAverageValue
            };
        }

        /// <summary>
        /// Builds "v1 + v2 + ..." from one hour's readings. Each reading with markers gets a letter
        /// A, B, C ... wrapped in \x1F characters, and only such readings are counted. For example,
        /// 120, 140 (marked) and 160 (marked) give "120 + 140\x1FA\x1F + 160\x1FB\x1F".
        /// </summary>
        private static string GetValuesNoteForAverage(IEnumerable<BgValue> valuesForHour, Func<decimal, string> bgPrinter)
        {
            var notes = new List<string>();
            var i = 0;
            foreach (var val in valuesForHour)
            {
                var note = bgPrinter((decimal) val.Value);
                // Letters follow the same order and filter that AddMarkersWithIconsByBg uses to
                // add icon sets, so letter A refers to the first set added for this hour. After 26
                // marked readings the letters run past 'Z' into other characters.
                if (val.Markers != null && val.Markers.Any())
                {
                    // SEPARATOR + (i)i-th + SEPARATOR
                    note += $"{'\x001F'}{Convert.ToChar(i + ((int)'A'))}{'\x001F'}";
                    i++;
                }
                notes.Add(note);
            }

            return string.Join(" + ", notes);
        }

        private static bool HasMarkers(IEnumerable<BgValue> valuesForHour)
        {
            return valuesForHour.Any(val => val.Markers != null && val.Markers.Any());
        }

        private static PrintableValue<decimal> GetPrintableValueForAverage(IEnumerable<BgValue> valuesForHour, int notesCursor, int markersCursor, int bgDecimalPlaces)
        {
            var valAv = CalculationUtils.CalculateAverage(valuesForHour, bgDecimalPlaces);
            // Callers pass a non-empty group. The average is flagged as such and stamped at half
            // past the hour of its first reading.
            var timestamp = valuesForHour.FirstOrDefault().Timestamp;
            var averageOfPeriodTimestamp = new DateTime(timestamp.Year, timestamp.Month, timestamp.Day, timestamp.Hour, 30, 0, 0);
            var averageOfPeriod = new PrintableValue<decimal>(valAv, true, averageOfPeriodTimestamp, notesCursor, markersCursor);

            return averageOfPeriod;
        }

        internal static IList<ISet<MyLifeImageData>> AddMarkersWithIconsByBg(PrintableValue<decimal> printableValue, IEnumerable<BgValue> bgValues, ResourceService resourceService)
        {
            // Icon sets are appended to the printable value's own Markers list, and that same list
            // is returned. Each marked reading adds one set. The HashSet drops repeated markers on
            // one reading. Marker types without a case add no icon, but the set is still appended,
            // even if empty, so positions stay aligned with the letters.
            var markersIcons = printableValue.Markers;
            foreach (var val in bgValues.Where(val => val.Markers != null && val.Markers.Any()))
            {
                var valMarkers = new HashSet<MyLifeImageData>();
                foreach (var marker in val.Markers)
                {
                    switch (marker)
                    {
                        case MyLifeMarkerType.PostMeal:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerPostMeal));
                            break;
                        case MyLifeMarkerType.MissedMeal:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerMissedMeal));
                            break;
                        case MyLifeMarkerType.PreBedtime:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerPreBedtime));
                            break;
                        case MyLifeMarkerType.Exercise:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerExercise));
                            break;
                        case MyLifeMarkerType.Sickness:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerSickness));
                            break;
                        case MyLifeMarkerType.SpecialEvent:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerSpecialEvent));
                            break;
                        case MyLifeMarkerType.MissedBolus:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerMissedBolus));
                            break;
                        case MyLifeMarkerType.Ketones:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerKetones));
                            break;
                        case MyLifeMarkerType.Stress:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerStress));
                            break;
                        case MyLifeMarkerType.Menstruation:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerMenstruation));
                            break;
                        case MyLifeMarkerType.Alcohol:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerAlcohol));
                            break;
                        case MyLifeMarkerType.PreMeal:
                            valMarkers.Add(resourceService.GetImage(MyLifeImage.MarkerPremeal));
                            break;
                    }
                }
                markersIcons.Add(valMarkers);
            }
            return markersIcons;
        }
    }
}
