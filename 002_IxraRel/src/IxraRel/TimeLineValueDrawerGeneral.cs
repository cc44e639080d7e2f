using System;
using System.Collections.Generic;
using System.Linq;
using IxraRel.CommonDataModel;
using IxraRel.Services;
using SkiaSharp;

namespace IxraRel
{
	/// <summary>
	/// Printable values per key, plus one total. Keys are hours in DetermineAndGroupPrintValues but
	/// positions in the input in DetermineMedicalPrintValues.
	/// </summary>
	public struct ValueData<T>
	{
		public Dictionary<int, PrintableValue<T>> Values { get; set; }
		public decimal Sum { get; set; }
	}

	internal class TimeLineValueDrawerGeneral : TimeLineValueDrawer
	{
		/// <summary>
		/// Horizontal offset for right-aligned sums; it moves the text 2 units left of the path's
		/// end at the rectangle's right edge.
		/// </summary>
		internal const int TimelineChartRightBorderSpacing = -2;

		/// <summary>
		/// draws the values to the timeline (they can't be drawn directly in the WriteTimeLine function because they might overlap and thus the
		/// function needs to know the neighbouring values to decide how the single values should be displayed
		/// </summary>
		/// <param name="canvas">The canvas the values are drawn on (will be the timeline when called in the WriteTimeLine function)</param>
		/// <param name="referenceRect">The rectangle the values should be drawn in (will be the timeline when called in the WriteTimeLine function)</param>
		/// <param name="data">The values that should be drawn; all the values have to be prepared already with it being overlapped or not and it being an average or not</param>
		/// <param name="valuePrinter">A function that takes the medical (bg, carbs etc.) value and converts it into a string which the function uses to draw the actual number</param>
		/// <param name="configuration">Der Konfigurationsvertrag, der unteranderem bestimmt ob die Anzahl stark überschritten werden soll</param>
		/// <param name="resourceService">The resource service that should be used to provide all the needed resources for creating the Pdf report</param>
		internal static void DrawValueToRectangle<U>(SKCanvas canvas, SKRect referenceRect, ValueData<U> data,
			Func<U, string> valuePrinter, IStatisticsConfiguration configuration, ResourceService resourceService) where U : struct
		{
			// Here all values share one paint, with no colouring by target range.
			var valuePaint = resourceService.GetFont(MyLifeFont.TimeLineDataLabelNormalFont);
			var indexPaint = resourceService.GetFont(MyLifeFont.TimeLineIndex);
			var averagePaint = resourceService.GetFont(MyLifeFont.TimeLineDataLabelAveragePaint);
			var textPath = CreateTextPath(referenceRect, valuePaint);

			float prevOverlapOffset = 0;
			var prevOverlappedWithNextValue = false;

			//Draw all the values in the dictionary on the given canvas and rectangle
			for (var i = 0; i < 25; i++)
			{
				if (!data.Values.ContainsKey(i))
					continue;

				var overlapWithNextValue = false;
				if (i < 25 && data.Values.ContainsKey(i + 1))
				{
					overlapWithNextValue = CheckPrintableValueOverlap(
						data.Values, i, i + 1, referenceRect, valuePrinter, valuePaint,
						indexPaint, averagePaint);
				}

				// The offset builds on the previous drawn value, so keys must be visited in
				// ascending order.
				var overlapOffset = GetHorizontalOverlapOffset(overlapWithNextValue, prevOverlappedWithNextValue, prevOverlapOffset);
				DrawValue(canvas, textPath, overlapOffset, referenceRect,
					i, data.Values[i], valuePrinter, valuePaint, indexPaint, averagePaint);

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
			textPath.MoveTo(3, GetVerticalCenter(referenceRect, valuePaint));
			textPath.LineTo(referenceRect.Right, GetVerticalCenter(referenceRect, valuePaint));
			var printSum = valuePrinter(sum);
			canvas.DrawTextOnPath(printSum, textPath, TimelineChartRightBorderSpacing, 0, valuePaint);
		}

		internal static void WriteBasalGraphSum(
			SKCanvas canvas,
			SKRect basalRect,
			decimal sum,
			Func<decimal, string> printer,
			ResourceService resourceService
		) {
			var paint = resourceService.GetFont(MyLifeFont.TimeLineDataValueBoldFont);
			paint.TextAlign = SKTextAlign.Right;
			var path = new SKPath();
			path.MoveTo(3, GetVerticalCenter(basalRect, paint));
			path.LineTo(basalRect.Right, GetVerticalCenter(basalRect, paint));
			var printable = printer(sum);
			canvas.DrawTextOnPath(printable, path, TimelineChartRightBorderSpacing, 0, paint);
		}

		/// <summary>
		/// Adds trouble indicators to the values in the time line and groups bg values with the same timestamps together (so
		/// that possible bg values have an average)
		/// </summary>
		/// <param name="values">The bolus values that should go into the time line</param>
		/// <param name="notesCursor">The current position of the notes cursor (required if there are values in the time line that already have been created/drawn)</param>
		/// <param name="noteExtractor">A function that takes a bolus value and extracts the trouble string from it which is later on printed down below the time line</param>
		/// <param name="decimalPlaces">How precise the sum should be calculated (only used when the daily average has to be added which has to be average and not sum)</param>
		/// <returns>A dictionary containing all PrintableValues the time line will contain and all the values the daily average line will contain</returns>
		internal static ValueData<decimal> DetermineAndGroupPrintValues<T, U>(IEnumerable<T> values,
			int notesCursor, Func<T, string> noteExtractor, int decimalPlaces) where T : MedicalValue<U>
		{
			var printValues = new Dictionary<int, PrintableValue<decimal>>();
			var sumVals = new List<MedicalValue<U>>();

			for (var i = 0; i < 25; i++)
			{
				var valuesForHour = values.Where(val => val.Timestamp.Hour == i);
				if (!valuesForHour.Any())
					continue;

				// Notes and markers share one index here. Only a note found by noteExtractor takes
				// a cursor position; markers never do.
				var indexOfNote = HasNotes<T, U>(valuesForHour, noteExtractor) ? notesCursor++ : -1;
				var indexOfMarker = indexOfNote;

				// Several values in one hour are summed, not averaged, and the result is not
				// flagged as an average. A single value keeps its own time, while a group is
				// placed at half past the hour.
				var sum = CalculationUtils.CalculateSum<U>(valuesForHour, decimalPlaces);
				var firstInstance = valuesForHour.FirstOrDefault().Timestamp;
				DateTime timeForHour;
				if (valuesForHour.Count() > 1)
				{
					timeForHour = new DateTime(firstInstance.Year, firstInstance.Month, firstInstance.Day,
						firstInstance.Hour, 30, 0, 0);
				}
				else
				{
					timeForHour = new DateTime(firstInstance.Year, firstInstance.Month, firstInstance.Day, firstInstance.Hour, firstInstance.Minute, firstInstance.Second, firstInstance.Millisecond);
				}


				// Every value in hours 0 to 24 is collected, and DateTime.Hour is always 0 to 23,
				// so the total covers the whole input.
				foreach (var val in valuesForHour)
				{
					sumVals.Add(val);
				}

				var printableValue = new PrintableValue<decimal>(sum, false, timeForHour, indexOfNote, indexOfMarker)
				{
					Note = GetNote<T, U>(valuesForHour, noteExtractor)
				};
				printValues.Add(i, printableValue);
			}

			var totalSum = CalculationUtils.CalculateSum(sumVals, decimalPlaces);
			var retVal = new ValueData<decimal>()
			{
				Values = printValues,
				Sum = totalSum
			};

			return retVal;
		}

		internal static ValueData<T> DetermineMedicalPrintValues<T, U>(IEnumerable<T> values,
			int notesCursor, int decimalPlaces) where T : MedicalValue<U>
		{
			var printValues = new Dictionary<int, PrintableValue<T>>();
			// Keys are positions in the input, not hours, and DrawValueToRectangle draws only keys
			// 0 to 24. Iterating backwards numbers the notes in reverse: with cursor 5 and notes
			// on all three values, the last value gets 5 and the first gets 7.
			for (var i = values.Count() - 1; i >= 0; i--)
			{
				var indexOfNote = string.IsNullOrEmpty(values.ElementAt(i).Note) ? -1 : notesCursor++;
				var indexOfMarker = indexOfNote;
				var printableValue = new PrintableValue<T>(values.ElementAt(i), false, values.ElementAt(i).Timestamp, indexOfNote, indexOfMarker)
				{
					Note = values.ElementAt(i).Note
				};
				printValues.Add(i, printableValue);
			}

			return new ValueData<T>() { Values = printValues, Sum = CalculationUtils.CalculateSum<U>(values, decimalPlaces) };
		}
	}
}
