/*
 * Provides layout helpers for report pages: whole-day bounds for the weeks of a date range,
 * wrapping text to a pixel width using a paint's measurements, building note lines, and sizing and
 * splitting groups of marker images into rows that fit an area. The marker methods all take the
 * same dictionary of marker sets keyed by string, and they measure every marker by the first image
 * found. CalculateMaxSpaceBlocksPerLine gives a per-row block count in the unit that
 * CalculateMarkerLinesCount and GetMarkersFittingInArea take. GetMarkersFittingInArea returns both
 * the groups that fit and those left over.
 */
using System;
using System.Collections.Generic;
using IxraRel.Services;
using SkiaSharp;
using System.Linq;

namespace IxraRel {
    internal static class PageLayoutUtils {
        /// <summary>
        /// Result of GetMarkersFittingInArea: the groups placed in the area and the groups that did
        /// not fit, each keeping its key.
        /// </summary>
        internal class FittingMarkerData {
            public Dictionary<String, ISet<MyLifeImageData>> FittingMarkers { get; set; }
            public Dictionary<String, ISet<MyLifeImageData>> LeftOverMarkers { get; set; }
        }

        internal const int DaysOfAWeek = 7;

        internal static DateTime GetStartOfFirstWeek(DateTime startDate) {
            return GetStartOfDay(startDate);
        }

        /// <summary>
        /// Week n starts 7n days after startDate, moved back by the correction, and is cut to
        /// midnight; e.g. week 1 with a correction of 2 starts 5 days after startDate.
        /// </summary>
        internal static DateTime GetStartOfWeek(
            DateTime startDate, int numberOfWeek, int notStartOnMondayCorrection
        ) {
            return GetStartOfDay(startDate.AddDays(DaysOfAWeek * numberOfWeek - notStartOnMondayCorrection));
        }

        /// <summary>
        /// Ends six days after the matching GetStartOfWeek day, at its last tick, so with the same
        /// arguments the two bound seven whole days.
        /// </summary>
        internal static DateTime GetEndOfWeek(
            DateTime startDate, int numberOfWeek, int notStartOnMondayCorrection
        ) {
            return GetEndOfDay(startDate.AddDays(DaysOfAWeek * numberOfWeek + DaysOfAWeek - 1 - notStartOnMondayCorrection
            ));
        }

        internal static DateTime GetEndOfLastWeek(DateTime endDate) {
            return GetEndOfDay(endDate);
        }

        internal static DateTime GetStartOfDay(DateTime dateTime) {
            return dateTime.Date;
        }

        /// <summary>
        /// Returns the tick before the next midnight, so a comparison with &lt;= includes every
        /// moment of the day.
        /// </summary>
        internal static DateTime GetEndOfDay(DateTime dateTime) {
            return dateTime.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// Splits at explicit line breaks first, then breaks each line into rows that fit lineWidth
        /// as measured by paint. It prefers the last blank that fits and falls back to a hard cut
        /// inside a word. Null or empty text gives an empty list, while an empty line inside the
        /// text gives one empty row.
        /// </summary>
        internal static IEnumerable<String> WrapText(String text, Single lineWidth, SKPaint paint) {
            if (paint == null) {
                throw new ArgumentNullException(nameof(paint), "must not be null");
            }

            if (lineWidth <= 0) {
                throw new ArgumentException("must not be zero or negative", nameof(lineWidth));
            }

            var result = new List<String>();
            if (text == null) return result;
            if (text.Equals("")) return result;

            var lines = text.Split(new[] {"\r\n", "\n"}, StringSplitOptions.None);

            foreach (var line in lines) {
                var currentLineText = line;
                var textFullyWrapped = false;
                while (!textFullyWrapped) {
                    // Recomputed for the rest of the line on each pass, because each row removes a
                    // prefix.
                    var maxRowChars = GetCharCountFittingLineWidth(currentLineText, lineWidth, paint);
                    if (TextExceedsOneRow(currentLineText, maxRowChars)) {
                        // E.g. if only 9 characters of "abc def ghi" fit, "abc def g" has its last
                        // blank at 7, so the row is "abc def" and the next pass starts at "ghi".
                        var lastBlankIndex = currentLineText.Substring(0, maxRowChars)
                            .LastIndexOf(" ", StringComparison.Ordinal);
                        if (lastBlankIndex != -1)
                            maxRowChars = lastBlankIndex;

                        //Versuche den Text NICH in der Mitte eines Keys zu Umbrechen. Betraf in einem Fall den Key "TempTarget:"
                        if (currentLineText.Substring(0, maxRowChars).Trim().EndsWith(":")) {
                            maxRowChars = currentLineText.Substring(0, maxRowChars).Trim().Length;
                            lastBlankIndex = currentLineText.Substring(0, maxRowChars)
                                .LastIndexOf(" ", StringComparison.Ordinal);
                            if (lastBlankIndex != -1)
                                maxRowChars = lastBlankIndex;
                        }
                    }

                    result.Add(currentLineText.Substring(0, maxRowChars));
                    // One blank at the break is dropped so the next row does not start with it; a
                    // zero-length row also drops one character, so the loop always advances.
                    var skip = maxRowChars < currentLineText.Length &&
                               (maxRowChars == 0 || currentLineText[maxRowChars] == ' ') ? 1 : 0;
                    if (maxRowChars + skip < currentLineText.Length)
                        currentLineText = currentLineText.Substring(maxRowChars + skip);
                    else
                        textFullyWrapped = true;
                }
            }

            return result;
        }

        // SkiaSharp 2.88 counts hOffset twice for left-aligned and one and a half times for centred text on a path:
        // hand it on so that it counts once, as drawTextOnPath did.
        internal static void DrawTextOnPathAt(this SKCanvas canvas, String text, SKPath path, Single hOffset, Single vOffset, SKPaint paint) {
            // Right-aligned text, value 2, divides by 1 and keeps hOffset as given.
            canvas.DrawTextOnPath(text, path, hOffset / (2 - (int) paint.TextAlign * 0.5f), vOffset, paint);
        }

        internal static int GetCharCountFittingLineWidth(String text, Single lineWidth, SKPaint paint) {
            var result = (int) paint.BreakText(text, lineWidth);
            // Clamped so that callers can pass the count straight to Substring on this text.
            return result > text.Length ? text.Length : result;
        }

        internal static Boolean TextExceedsOneRow(String text, int maxRowChars) {
            return text.Length > maxRowChars;
        }

        /// <summary>
        /// Each entry becomes its key, a colon, four blanks, the note and eight blanks, so two
        /// notes read "1:    a        2:    b        " with a trailing gap; an empty dictionary
        /// gives "".
        /// </summary>
        internal static String BuildNoteText(Dictionary<int, string> notesDictionary) {
            var result = "";
            foreach (var index in notesDictionary.Keys) {
                var interval = new String(' ', 4);
                result += index + ":" + interval;
                result += notesDictionary[index];
                result += interval + interval;
            }

            return result;
        }

        /// <summary>
        /// Counts each marker as one block, adds markerIndexLabelSpace blocks per group for its
        /// label, and rounds the rows up. E.g. groups of 3 and 4 with label space 1.5 and 10 per
        /// line need 10 blocks and one row, while 11 blocks would need two. The result is never
        /// below 1, even with no markers.
        /// </summary>
        internal static int CalculateMarkerLinesCount(
            Dictionary<string, ISet<MyLifeImageData>> markersToBePrinted, int maxMarkersPerLine,
            double markerIndexLabelSpace
        ) {
            var lineCount = markersToBePrinted.Values.Sum(val => val.Count) +
                            markersToBePrinted.Count *
                            markerIndexLabelSpace;
            lineCount /= maxMarkersPerLine;
            var lineCountCeiling = (int) Math.Ceiling(lineCount);
            return lineCountCeiling > 0 ? lineCountCeiling : 1;
        }

        internal static int CalculateMaxSpaceBlocksPerLine(
            float markerAreaLeft, float markerAreaRight,
            Dictionary<string, ISet<MyLifeImageData>> markersToBePrinted
        ) {
            // Uses the first marker's width for all markers; an empty dictionary or an empty first
            // set throws inside the try, and the method returns the default of 25 blocks.
            try {
                var firstMarker = markersToBePrinted.First().Value.First();
                var markerArea = markerAreaRight - markerAreaLeft;
                var imageWidth = firstMarker.ImageSize.Width;
                // E.g. a 500-wide area with 20-wide images gives 25 blocks per row.
                var fittingBlocksInRow = markerArea / imageWidth;
                var flooredBlocksInRow = (int) Math.Floor(fittingBlocksInRow);
                return flooredBlocksInRow;
            }
            catch (Exception) {
                return 25; //default value
            }
        }

        /// <summary>
        /// Fills the area with whole groups in enumeration order, charging each group its markers
        /// plus MarkerIndexLabelSpace blocks against maxMarkerCountPerLine times the number of rows
        /// that fit. First throws here on an empty dictionary or an empty first set.
        /// </summary>
        internal static FittingMarkerData GetMarkersFittingInArea(
            Dictionary<string, ISet<MyLifeImageData>> markersToBePrinted,
            float markerAreaTop, float markerAreaBottom,
            int maxMarkerCountPerLine, int MarkerIndexLabelSpace //die Anzahl an Leerzeichen für den Text mit dem Hinweis auf den Tag(n) der Season auf die sich der Marker bezieht, über jedem Marker
        ) {
            var firstMarker = markersToBePrinted.First().Value.First();
            var markerHeight = firstMarker.ImageSize.Height;
            var markerArea = markerAreaBottom - markerAreaTop;
            int fittingBlocksInColumn = 0;
            int maxSpaceBlocksPerColumn = (int) Math.Floor(markerArea / markerHeight);
            var fittingMarkers = new Dictionary<string, ISet<MyLifeImageData>>();
            var leftOverMarkers = new Dictionary<string, ISet<MyLifeImageData>>();
            var fittingDone = false;
            foreach (var markerGroup in markersToBePrinted) {
                var spaceNeeded = markerGroup.Value.Count + MarkerIndexLabelSpace;
                // The running total must stay strictly below capacity, and after the first group
                // that does not fit, every later group goes to the leftovers, even a small one, so
                // order is kept; e.g. capacity 30 with needs 12, 20 and 2 keeps only the first.
                if (fittingBlocksInColumn + spaceNeeded < maxMarkerCountPerLine * maxSpaceBlocksPerColumn &&
                    !fittingDone) {
                    fittingMarkers.Add(markerGroup.Key, markerGroup.Value);

                    fittingBlocksInColumn += spaceNeeded;
                }
                else {
                    fittingDone = true;
                    leftOverMarkers.Add(markerGroup.Key, markerGroup.Value);
                }
            }

            return new FittingMarkerData {
                FittingMarkers = fittingMarkers,
                LeftOverMarkers = leftOverMarkers,
            };
        }
    }

    internal class MarkerLayoutData {
        public int SpaceBlocksUsed { get; set; }
        public ISet<MyLifeImageData> LeftOverMarkers { get; set; }
    }
}
