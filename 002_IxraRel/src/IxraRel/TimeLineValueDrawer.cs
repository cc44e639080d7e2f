/*
 * Shared static helpers for drawing hourly values along a timeline on a SkiaSharp canvas, plus
 * formatter factories and note helpers. Drawing code places each value with
 * CalculateHorizontalOffset, uses CalculateValueWidth and CheckPrintableValueOverlap to test
 * whether neighbouring hour slots collide, and gets an alternating offset from
 * GetHorizontalOverlapOffset before DrawValue renders on the path from CreateTextPath. The Print*
 * factories return delegates that all format through GetFormattedValue with a caller-supplied
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IxraRel.CommonDataModel;
using IxraRel.Services;
using SkiaSharp;

namespace IxraRel
{
    internal abstract class TimeLineValueDrawer
    {
        /// <summary>
        /// Joins the non-empty notes of an hour in GetNote, so the joined text grows by two
        /// characters per extra note.
        /// </summary>
        internal const string NotesSeparator = "; ";

        /// <summary>
        /// Draws the value centred on hour slot i, then an optional average mark and the notes
        /// index directly after it; overlapOffset comes from GetHorizontalOverlapOffset and is
        /// passed as the second offset to every draw call, so neighbouring values are shifted
        /// apart.
        /// </summary>
        internal static void DrawValue<U>(SKCanvas canvas, SKPath textPath, float overlapOffset, SKRect referenceRect, int i,
            PrintableValue<U> value, Func<U, string> valuePrinter, SKPaint paint, SKPaint indexPaint, SKPaint averagePaint)
        {
            var valueWidth = paint.MeasureText(valuePrinter(value.Value));
            var horizontalOffset = CalculateHorizontalOffset(referenceRect, i, value.Timestamp.Minute, valueWidth);
            canvas.DrawTextOnPathAt(
                valuePrinter(value.Value),
                textPath,
                horizontalOffset,
                overlapOffset,
                paint
            );

            if (value.IsAverage)
            {
                canvas.DrawTextOnPathAt(
                    "Ø",
                    textPath,
                    horizontalOffset + valueWidth,
                    overlapOffset,
                    averagePaint
                );

                // Widens the running width so the notes index below starts after the average mark
                // instead of on top of it.
                valueWidth += averagePaint.MeasureText("Ø");
            }

            if (!string.IsNullOrEmpty(value.Note) || value.Markers.Count > 0)
            {
                // Compensates for the different font sizes of index and value; e.g. index size 6,
                // value size 9 and overlap 0 give an offset of -3.
                var indexOffset = indexPaint.TextSize - paint.TextSize + overlapOffset;
                canvas.DrawTextOnPathAt(
                    value.NotesIndex.ToString(),
                    textPath,
                    horizontalOffset + valueWidth,
                    indexOffset,
                    indexPaint
                );
            }
        }

        /// <summary>
        /// Sums the widths of the value text, the average mark and the digits of positive note and
        /// marker indexes, e.g. "120" + "Ø" + "3"; the overlap check uses this total.
        /// </summary>
        internal static float CalculateValueWidth<U>(PrintableValue<U> printableValue,
                                          Func<U, string> bgPrinter,
                                          SKPaint valuePaint,
                                          SKPaint indexPaint,
                                          SKPaint averagePaint)
        {
            float textWidth = 0;
            textWidth += valuePaint.MeasureText(bgPrinter(printableValue.Value));
            if (printableValue.IsAverage)
                textWidth += averagePaint.MeasureText("Ø");

            if (printableValue.NotesIndex > 0)
                textWidth += indexPaint.MeasureText(printableValue.NotesIndex.ToString());

            if (printableValue.MarkerIndex > 0)
                textWidth += indexPaint.MeasureText(printableValue.MarkerIndex.ToString());

            return textWidth;
        }

        internal static float CalculateHorizontalOffset(SKRect referenceRect, int hourOfTheDay, int minutes, float textWidth)
        {
            // Reserves 63 units on the left and 23 on the right and splits the rest into 25 hour
            // slots; a width of 586 gives (586 - 86) / 25 = 20 per hour.
            var hourWidth = (referenceRect.Width - 63.0f - 23.0f) / 25.0f;
            var offset = 63.0f + hourWidth * hourOfTheDay - textWidth / 2.0f;
            // Moves the text within its slot by minute; hour 3, minute 30 and width 10 give 63 +
            // 60 - 5 + 10 = 128.
            offset += hourWidth / 60.0f * minutes;

            return offset;
        }

        /// <summary>
        /// Both indexes must be keys of printableValues, otherwise the dictionary lookup throws.
        /// The pair overlaps when the first value's right edge lies past the second value's left
        /// edge.
        /// </summary>
        internal static bool CheckPrintableValueOverlap<U>(Dictionary<int, PrintableValue<U>> printableValues, int firstValueIndex, int secondValueIndex, SKRect referenceRect,
            Func<U, string> bgPrinter, SKPaint paint, SKPaint indexPaint, SKPaint averagePaint)
        {
            var firstValue = printableValues[firstValueIndex];
            var firstValueWidth = CalculateValueWidth(firstValue, bgPrinter, paint, indexPaint, averagePaint);
            var firstValueHorizontalOffset = CalculateHorizontalOffset(referenceRect, firstValueIndex, firstValue.Timestamp.Minute, firstValueWidth);

            var secondValue = printableValues[secondValueIndex];
            var secondValueWidth = CalculateValueWidth(secondValue, bgPrinter, paint, indexPaint, averagePaint);
            var secondValueHorizontalOffset = CalculateHorizontalOffset(referenceRect, secondValueIndex,
                secondValue.Timestamp.Minute, secondValueWidth);

            return firstValueHorizontalOffset + firstValueWidth >
                   secondValueHorizontalOffset;
        }

        /// <summary>
        /// Chooses the offset for a value: with no overlap on the previous value it is -5 if the
        /// next one overlaps, else 0; after an overlap it alternates -5 and 2.5, so a run of three
        /// colliding values gets -5, 2.5, -5. A previous offset of anything else yields 0. The
        /// exact float comparisons hold because only these literal constants are ever stored.
        /// </summary>
        internal static float GetHorizontalOverlapOffset(bool overlapWithNextValue, bool overlapWithPrevValue, float prevOverlapOffset)
        {
            float overlapOffset = 0;
            if (overlapWithPrevValue)
            {
                if (prevOverlapOffset == -5.0f)
                {
                    overlapOffset = 2.5f;
                }
                else if (prevOverlapOffset == 2.5f)
                {
                    overlapOffset = -5.0f;
                }
            }
            else
            {
                overlapOffset = overlapWithNextValue ? -5.0f : 0;
            }

            return overlapOffset;
        }

        internal static SKPath CreateTextPath(SKRect referenceRect, SKPaint valuePaint)
        {
            var textPath = new SKPath();
            var xStart = referenceRect.Left;
            // Uses the same formula as GetVerticalCenter, so the path is a horizontal line across
            // the rectangle at the text's centred baseline.
            var yStart = referenceRect.Bottom - referenceRect.Height / 2 + valuePaint.TextSize / 2;

            var xEnd = referenceRect.Right;
            var yEnd = GetVerticalCenter(referenceRect, valuePaint);

            textPath.MoveTo(new SKPoint(xStart, yStart));
            textPath.LineTo(new SKPoint(xEnd, yEnd));

            return textPath;
        }

        internal static string GetFormattedValue(object value, CultureInfo culture, string format)
        {
            // A null decimal? from PrintBasal arrives here boxed as null and prints as an empty
            // string.
            if (value == null)
            {
                return string.Empty;
            }

            decimal decimalVal;

            try
            {
                decimalVal = Convert.ToDecimal(value);
            }
            catch (Exception)
            {
                // Values that Convert cannot turn into a decimal fall back to their own ToString
                // text, unformatted.
                return value.ToString();
            }

            return decimalVal.ToString(format, culture);
        }

        internal static string PrintDuration(decimal val)
        {
            var durationSpan = TimeSpan.FromMinutes(Convert.ToDouble(val));
            // The hh specifier shows only the hours component, so 90 minutes prints "01:30" and
            // 1500 minutes (25 hours) prints "01:00".
            return durationSpan.ToString("hh\\:mm");
        }

        internal static Func<decimal, string> PrintBg(CultureInfo culture, BgUnit unit)
        {
            // The decimal constructor builds 10 scaled by one decimal place, i.e. 1.0, so mg/dL
            // values are printed unchanged; the mmol/L factor is 180182 scaled by four places,
            // 18.0182, turning 180 into 9.9899, printed "10.0" with N1.
            var unitFactor = new decimal(10, 0, 0, false, 1);
            if (unit == BgUnit.MmolPerLiter)
                unitFactor = new decimal(180182, 0, 0, false, 4); //0.0555 unit factor in mmol/l

            return delegate(decimal value)
            {
                return GetFormattedValue(
                    value / unitFactor,
                    culture,
                    unit == BgUnit.MgPerDeciliter ? "N0" : "N1");
            };
        }

        internal static Func<decimal, string> PrintCarbSum(CultureInfo culture)
        {
            return delegate(decimal value)
            {
                return GetFormattedValue(value, culture, "N0");
            };
        }

        internal static Func<decimal, string> PrintPenBasalSum(CultureInfo culture)
        {
            return delegate(decimal value)
            {
                return GetFormattedValue(value, culture, "N1");
            };
        }

        internal static Func<decimal, string> PrintBolusOrBasal(CultureInfo culture)
        {
            return delegate(decimal value)
            {
                return GetFormattedValue(value, culture, "N1");
            };
        }

        internal static Func<decimal?, string> PrintBasal(CultureInfo culture)
        {
            return delegate(decimal? value)
            {
                return GetFormattedValue(value, culture, "N2");
            };
        }

        /// <summary>
        /// Math.Round on a decimal rounds half to even, so 0.25 becomes 0.2 before N1 formatting.
        /// </summary>
        internal static Func<decimal, string> PrintBasalSum(CultureInfo culture)
        {
            return delegate(decimal value)
            {
                return GetFormattedValue(Math.Round(value, 1), culture, "N1");
            };
        }

        internal static float GetVerticalCenter(SKRect referenceRect, SKPaint paint)
        {
            // Takes the rectangle's middle and moves it down by half the text size; bottom 100,
            // height 20 and size 10 give 95.
            return referenceRect.Bottom - referenceRect.Height / 2 + paint.TextSize / 2;
        }

        /// <summary>
        /// Skips values whose extracted note is null or empty; an hour without notes yields an
        /// empty string. The extractor runs twice for every kept value.
        /// </summary>
        internal static string GetNote<T, U>(IEnumerable<T> valuesForHour, Func<T, string> noteExtractor) where T : MedicalValue<U>
        {
            var notes = valuesForHour.Where(val => !string.IsNullOrEmpty(noteExtractor(val))).Select(noteExtractor);

            return string.Join(NotesSeparator, notes);
        }

        internal static string GetNote<T, U>(IEnumerable<T> valuesForHour) where T : MedicalValue<U>
        {
            return GetNote<T, U>(valuesForHour, val => val.Note);
        }

        /// <summary>
        /// Returns false for an empty sequence; callers use this to decide whether an hour receives
        /// a notes index.
        /// </summary>
        internal static bool HasNotes<T, U>(IEnumerable<T> valuesForHour, Func<T, string> noteExtractor) where T : MedicalValue<U>
        {
            return valuesForHour.Any(val => !string.IsNullOrEmpty(noteExtractor(val)));
        }

        internal static bool HasNotes<T, U>(IEnumerable<T> valuesForHour) where T : MedicalValue<U>
        {
            return HasNotes<T, U>(valuesForHour, val => val.Note);
        }
    }
}
