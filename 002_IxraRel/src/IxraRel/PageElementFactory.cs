/*
 * Draws the recurring parts of a report page onto a SkiaSharp canvas: the footer, the header logo,
 * section headings, BG and insulin donut charts with legends, value tables, a 24-hour BG scatter
 * graph and a timeline chart that is handed off to TimelineChart. Each public method takes a
 * canvas and a target rectangle and draws inside or just around it. Fonts, colors and images come
 * from the injected ResourceService, and labels come from the localized Resources. BG values are
 * taken as mg/dL and go through MgToMmollEvaluator when the configured unit is mmol/L. Every
 * number shown is formatted by GetRoundedValue with a culture built from the configured language
 * code. Some helpers move the canvas origin and end with ResetMatrix, so a caller's earlier
 * transform does not survive those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using SkiaSharp.Extended;
using IxraRel.CommonDataModel;
using IxraRel.Services;
using IxraRel.Properties;
using System.Globalization;
namespace IxraRel
{
	/// <summary>
	/// Class for the creation of common elements of the IxraRel.
	/// </summary>
	public class PageElementFactory : IPageElementFactory
	{
		/// <summary>
		/// Keeps the resource service that every drawing method below uses for its fonts, colors
		/// and images.
		/// </summary>
		public PageElementFactory(ResourceService resourceService)
		{
			this.ResourceService = resourceService;
		}

		/// <summary>
		/// The setter is internal, so code in the same assembly can swap the service after
		/// construction; every later draw call then uses the new one.
		/// </summary>
		public ResourceService ResourceService { get; internal set; }

		/// <summary>
		/// Lays out three items on one baseline along the bottom edge of rect: the creation date
		/// from the left, "page x of y" flush right, and the site URL centred with a clickable link
		/// area. Throws for any eCountryRestrictedURL value other than None or FR.
		/// </summary>
		public void CreatePageFooter(SKCanvas canvas, SKRect rect, int currentPageNumber, int totalPageNumber, CultureInfo ci, CommonDataModel.eCountryRestrictedURL peCountryRestrictedURL)
		{
			// One horizontal path from the bottom-left to the bottom-right corner serves as the
			// baseline for all three footer texts, so they line up exactly.
			using (var path = new SKPath())
			{
				// Starting the path at rect.Left makes every text offset below measured from the
				// left edge of the footer.
				path.MoveTo(new SKPoint(rect.Left, rect.Bottom));
				path.LineTo(new SKPoint(rect.Right, rect.Bottom));

				// create creation date
				// watch out for date time format depending on system settings
				var creationDate = DateTime.Now.ToString("d", ci);
				// The resource string is a format pattern whose first placeholder takes the short
				// date formatted with ci.
				var footerCreationDateString = string.Format(Resources.FooterCreationDate, creationDate);

				// paint the creation date
				using (var font = this.ResourceService.GetFont(MyLifeFont.FooterDocumentCreationdate))
				{
					// Offset 0 puts the date at the very start of the path, which is the left
					// edge.
					canvas.DrawTextOnPath(footerCreationDateString, path, 0, 0, font);
				}

				// create footer page number
				var footerPageNumberString = string.Format(Resources.FooterPageNumber, currentPageNumber, totalPageNumber);
				using (var font = this.ResourceService.GetFont(MyLifeFont.FooterDocumentPageNumber))
				{
					// Right-aligns by hand: with a path 500 wide and text 60 wide, the page number
					// starts at 440 and so ends at the right edge.
					var textOffset = path.Bounds.Width - font.MeasureText(footerPageNumberString);
					canvas.DrawTextOnPathAt(footerPageNumberString, path, textOffset, 0, font);
				}

				// create url and add hyperlink annotation
                string mylife;

				// Picks the URL text for the country flag; FR builds the address from the
				// domain-less resource plus ".fr".
				if (peCountryRestrictedURL == eCountryRestrictedURL.None)
				{
					mylife = Resources.MylifediabetescareUrl;
				}
				else if(peCountryRestrictedURL == eCountryRestrictedURL.FR)
				{
					mylife = Resources.MylifediabetescareUrlWithoutDomain + ".fr";
				}
                else
				{
                    // Any other flag value ends the footer here, after the date and page number
                    // have already been drawn.
                    throw new Exception("The country restricted flag " + peCountryRestrictedURL + " is unknown");
				}

				using (var font = this.ResourceService.GetFont(MyLifeFont.FooterUrl))
				{
					var mylifeWidth = font.MeasureText(mylife);
					// The link area has the URL's measured width, is centred on the path's middle
					// and reaches 7 units up from the bottom edge, so it roughly covers the drawn
					// text.
					var rectangle = new SKRect(path.Bounds.MidX - mylifeWidth / 2, rect.Bottom - 7, path.Bounds.MidX + mylifeWidth / 2, rect.Bottom);
                    // Adds a URL annotation over that rectangle, which output formats such as PDF
                    // can turn into a clickable link.
                    canvas.DrawUrlAnnotation(rectangle, mylife);

					// paint the url
					var urlOffset = path.Bounds.Width / 2 - mylifeWidth / 2;
                    canvas.DrawTextOnPathAt(mylife, path, urlOffset, 0, font);
				}
			}
		}

		/// <summary>
		/// Draws the logo near the top-right corner. Nothing is drawn if the image carries no SVG
		/// picture.
		/// </summary>
		public void CreatePageHeader(SKCanvas canvas, SKRect rect)
		{
			// create MyLife logo
			var logo = this.ResourceService.GetImage(MyLifeImage.Logo);

			if (logo.SvgImage != null)
			{
				// The logo is placed 205 units left of the right edge and 20 units above the top,
				// so it can stick out of rect.
				var xOffset = rect.Right - 205;
				var yOffset = rect.Top - 20;
				// Moves the origin so the picture, which is drawn at its own (0,0), lands at the
				// computed spot.
				canvas.Translate(xOffset, yOffset);
				canvas.DrawPicture(logo.SvgImage.Picture);
				// ResetMatrix clears the whole transform, including any the caller had set, not
				// only the translation added above.
				canvas.ResetMatrix();
			}
		}

		/// <summary>
		/// Builds "start - end" from the short dates in ci and puts it on the right under the BG
		/// title, with the patient name on the left.
		/// </summary>
		public void CreateBgSectionHeading(SKCanvas canvas, SKRect rect, string patientName, DateTime starTime, DateTime endTime, CultureInfo ci)
		{
			// watch out for date time format depending on system settings
			var rightText = starTime.ToString("d", ci) + " - " + endTime.ToString("d", ci);
			this.CreateSectionHeading(canvas, rect, Resources.BgSectionHeader, patientName, rightText);
		}

		/// <summary>
		/// Draws the large BG donut, then the total reading count in the ring's centre, then the
		/// three-line legend to the right. The donut goes first so the texts are painted on top of
		/// it.
		/// </summary>
		public void CreateBgDonutChart(SKCanvas canvas, SKRect rect, IChartDataBg chartData)
		{
			var sectorList = CreateSectorList(chartData);
			DrawDonutChart(canvas, sectorList, rect);

			// This paint is not put in a using block here; DrawDonutChartTotalReadingsLabel uses
			// it for the big count number.
			var valuePaint = this.ResourceService.GetFont(MyLifeFont.DonutChartTotalReadings);
			// The count is drawn 5 units below the donut's centre line and its description 15
			// units below.
			const int verticalOffsetValue = 5;
			const int verticalOffsetDescription = 15;

			this.DrawDonutChartTotalReadingsLabel(canvas, rect, verticalOffsetValue, verticalOffsetDescription, valuePaint, chartData);

			var legendValues = CreateBgDonutChartValueList(chartData);

			DrawDonutChartLegendBig(canvas, rect, legendValues);
		}

		/// <summary>
		/// Same donut as CreateBgDonutChart, but with no centre label and with the compact legend,
		/// whose values sit at 65% of the width instead of 75%.
		/// </summary>
		public void CreateBgDonutChartSmall(SKCanvas canvas, SKRect rect, IChartDataBg chartData)
		{
			var sectorList = CreateSectorList(chartData);
			DrawDonutChart(canvas, sectorList, rect);

			var legendValues = CreateBgDonutChartSmallValueList(chartData);

			DrawDonutChartLegendSmall(canvas, rect, legendValues);
		}
        
		/// <summary>
		/// Fills a four-row table: readings per day, average BG, standard deviation and hypo count.
		/// Average and deviation are shown in the configured unit.
		/// </summary>
		public void CreateBgTable(SKCanvas canvas, SKRect rect, IChartDataBg chartData)
		{
			// The unit decides both the conversion of BG values and the decimals shown: one for
			// mmol/L, none for mg/dL.
			var bgUnit = chartData.Configuration.BgUnit;

			// table values
			const float lineHeightOffset = 4;
			var textFontPaint = this.ResourceService.GetFont(MyLifeFont.BigTableText);

			// Light gray 1-unit stroke used for the separator line under each row.
			var thickLinePaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				Color = SKColors.LightGray,
				StrokeWidth = 1
			};

			// text values
			var decimalPlacesCount = this.GetDecimalPlaces(chartData.Configuration.BgUnit); 
			// Numbers are formatted in the report's language, not the machine's, so for example
			// the decimal separator follows the configured language code.
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
			var averageReadingsPerDayText = GetRoundedValue(chartData.AverageReadingsPerDay, 0, cultureInfo);
			// Converts before rounding: an average of 154 mg/dL becomes 154 / 18.0182 = 8.547,
			// rounded to 8.5, then shown as "8.5" or "8,5" depending on the culture.
			var averageBg = GetRoundedValue(Convert.ToDecimal(MgToMmollEvaluator(bgUnit, (float)chartData.AverageBg)), decimalPlacesCount, cultureInfo);
			var standardDeviation = GetRoundedValue(Convert.ToDecimal(MgToMmollEvaluator(bgUnit, (float)chartData.StandardDeviation)), decimalPlacesCount, cultureInfo);
			var hypo = GetRoundedValue(chartData.Hypo, 0, cultureInfo);

			// The order of this list is the order of the rows from top to bottom, and the key sets
			// the label text.
			var tableTextValues = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>(Resources.AverageReadingsPerDay, averageReadingsPerDayText),
				new KeyValuePair<string, string>(BgTableBgUnitText(bgUnit), averageBg),
				new KeyValuePair<string, string>(Resources.StandardDeviation, standardDeviation),
				new KeyValuePair<string, string>(Resources.Hypo, hypo),
			};

			// Hands the rows to the shared table layout, which spaces them evenly over rect.
			CreateTable(canvas, rect, textFontPaint, lineHeightOffset, thickLinePaint, tableTextValues);
		}

		/// <summary>
		/// Decimal places for BG values: 1 for mmol/L, 0 for any other unit.
		/// </summary>
		private int GetDecimalPlaces(BgUnit bgUnit)
		{
			return bgUnit == BgUnit.MmolPerLiter ? 1 : 0;
		}

		/// <summary>
		/// Places the rows evenly down rect: row i sits at top + text height + i * height /
		/// rowCount, with the key left-aligned and the value right-aligned on the same line.
		/// Example: height 80 and four rows puts the rows 20 units apart.
		/// </summary>
		private static void CreateTable(SKCanvas canvas, SKRect rect, SKPaint textFontPaint, float lineHeightOffset, SKPaint thickLinePaint, List<KeyValuePair<string, string>> tableTextValues)
		{
			// Filled by MeasureText with the value's bounds on each pass; its height pushes the
			// baseline down so the first row's text starts inside rect.
			var textBounds = new SKRect();
			var tableRowCounter = 0;

			using (var path = new SKPath())
			{
				foreach (var keyValuePair in tableTextValues)
				{
					// Only the value text is measured, so rows whose values differ in height get
					// slightly different baselines.
					textFontPaint.MeasureText(keyValuePair.Value, ref textBounds);
					// The single path is reused for every row and cleared before each one.
					path.Reset();
					path.MoveTo(new SKPoint(rect.Left, rect.Top + textBounds.Height + (rect.Height * tableRowCounter) / tableTextValues.Count));
					path.LineTo(new SKPoint(rect.Right, rect.Top + textBounds.Height + (rect.Height * tableRowCounter) / tableTextValues.Count));

					// The alignment is changed on the caller's paint itself, so after this method
					// the paint is left right-aligned.
					textFontPaint.TextAlign = SKTextAlign.Left;
					canvas.DrawTextOnPath(keyValuePair.Key, path, 0, 0, textFontPaint);
					textFontPaint.TextAlign = SKTextAlign.Right;
					canvas.DrawTextOnPath(keyValuePair.Value, path, 0, 0, textFontPaint);
					// Separator line lineHeightOffset units below the row's baseline, spanning the
					// full width of rect.
					canvas.DrawLine(rect.Left, rect.Top + textBounds.Height + (rect.Height * tableRowCounter) / tableTextValues.Count + lineHeightOffset, rect.Right, rect.Top + textBounds.Height + (rect.Height * tableRowCounter) / tableTextValues.Count + lineHeightOffset, thickLinePaint);
					tableRowCounter++;
				}
			}
		}

		/// <summary>
		/// Compact BG table with five rows: the table in CreateBgTable plus a total reading count
		/// at the top.
		/// </summary>
		public void CreateBgTableSmall(SKCanvas canvas, SKRect rect, IChartDataBg chartData)
		{
			var bgUnit = chartData.Configuration.BgUnit;

			// table values
			const float lineHeightOffset = 3;
			var textFontPaint = this.ResourceService.GetFont(MyLifeFont.SmallTableText);

			var thickLinePaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				Color = SKColors.LightGray,
				StrokeWidth = 1
			};

			// text values
			var decimalPlacesCount = this.GetDecimalPlaces(chartData.Configuration.BgUnit);
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
			// The total is the number of BG values in the data, whole.
			var totalAmountText = GetRoundedValue(chartData.BgValues.Count(), 0, cultureInfo);
			var averageReadingsPerDayText = GetRoundedValue(chartData.AverageReadingsPerDay, 0, cultureInfo);
			var averageBgValuePerDayText = GetRoundedValue(Convert.ToDecimal(MgToMmollEvaluator(bgUnit, (float)chartData.AverageBg)), decimalPlacesCount, cultureInfo);
			var standardDeviationText = GetRoundedValue(Convert.ToDecimal(MgToMmollEvaluator(bgUnit, (float)chartData.StandardDeviation)), decimalPlacesCount, cultureInfo);
			var hypoText = GetRoundedValue(chartData.Hypo, 0, cultureInfo);

			var tableTextValues = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>(Resources.TotalReadings, totalAmountText),
				new KeyValuePair<string, string>(Resources.AverageReadingsPerDay, averageReadingsPerDayText),
				new KeyValuePair<string, string>(BgTableBgUnitText(bgUnit), averageBgValuePerDayText),
				new KeyValuePair<string, string>(Resources.StandardDeviation, standardDeviationText),
				new KeyValuePair<string, string>(Resources.Hypo, hypoText),
			};

			// move dimension rect upward due to the larges ration between textfont <=> line height
			rect = new SKRect
			{
				Top = rect.Top - 10,
				Bottom = rect.Bottom,
				Left = rect.Left,
				Right = rect.Right
			};

			// Uses the same row layout as the large table, over the enlarged rect and with a
			// 3-unit line offset.
			CreateTable(canvas, rect, textFontPaint, lineHeightOffset, thickLinePaint, tableTextValues);
		}

		/// <summary>
		/// Draws the 24-hour BG scatter graph in this order: grid, target band, hyper and hypo
		/// limit lines, data points, axis labels, and finally the white frame that covers overflow.
		/// Later steps paint over earlier ones, so changing the order changes what is visible.
		/// </summary>
		public void CreateBgScatterGraph(SKCanvas canvas, SKRect rect, IChartDataBg chartData)
		{
			var bgUnit = chartData.Configuration.BgUnit;
			// The Y axis always starts at 0, so pixel mapping is a plain proportion of the
			// maximum.
			float bgMinValue = 0;

			// determine upper hyper bound and interval based on bgUnit
			float bgMaxValue;
			// The Y value between grid lines, in the active unit.
			float yAchisSectionSize;

			if (bgUnit == BgUnit.MgPerDeciliter)
			{
				// 400 is the top limit for mg/dl
				bgMaxValue = 400;
				yAchisSectionSize = 100;
			}
			else
			{
				// 22.2 is the top limit for mmol/l
				bgMaxValue = 22.2f;
				yAchisSectionSize = 5.55f;
			}

			// draw background squares
			// time is always divided into 12 (2 hours each) sections
			int xAchisSectionHours = 24;
			const int xAchisSectionHoursSize = 2;
			var xAchisSections = xAchisSectionHours / xAchisSectionHoursSize;
			// 400 / 100 gives 4 horizontal bands for mg/dL; the time axis always has 24 / 2 = 12
			// columns.
			var yAchisSections = (int)Math.Ceiling(bgMaxValue / yAchisSectionSize);

			// The grid fills rect with its background, so it has to be drawn before anything else.
			DrawScatterGraphGrid(canvas, rect, xAchisSections, yAchisSections);

			// target bg area
			var bgTargetLimitUpper = MgToMmollEvaluator(bgUnit, chartData.Patient.TargetBgUpper);
			// The patient's target, hyper and hypo limits are converted into the same unit as the
			// axis before they are compared or mapped.
			var bgTargetLimitLower = MgToMmollEvaluator(bgUnit, chartData.Patient.TargetBgLower);

			// The band is drawn only when both limits lie within 0..max inclusive; if either lies
			// outside, the band is left out entirely rather than clipped.
			if (this.IsInsideValueRange(bgTargetLimitLower, bgMinValue, bgMaxValue) && this.IsInsideValueRange(bgTargetLimitUpper, bgMinValue, bgMaxValue))
			{
				// Example: an upper limit of 180 mg/dL on a 400 max and a 200-unit tall rect maps
				// to 90 units above the bottom.
				this.DrawScatterGraphTargetBgArea(canvas, rect, this.MapValueToPixel(bgTargetLimitUpper, bgMaxValue, rect.Height), this.MapValueToPixel(bgTargetLimitLower, bgMaxValue, rect.Height));
			}

			// limit hyper
			var limitHyper = MgToMmollEvaluator(bgUnit, chartData.Patient.LimitHyper);
			if (this.IsInsideValueRange(limitHyper, bgMinValue, bgMaxValue))
			{
				this.DrawScatterGraphLimitLine(canvas, rect, this.MapValueToPixel(limitHyper, bgMaxValue, rect.Height));
			}

			// limit hypo
			var limitHypo = MgToMmollEvaluator(bgUnit, chartData.Patient.LimitHypo);
			if (this.IsInsideValueRange(limitHypo, bgMinValue, bgMaxValue))
			{
				this.DrawScatterGraphLimitLine(canvas, rect, this.MapValueToPixel(limitHypo, bgMaxValue, rect.Height));
			}

			// plot bg values
			this.BgScatterGraphPlotValues(canvas, rect, chartData.BgValues, bgUnit, bgTargetLimitUpper, bgTargetLimitLower, bgMaxValue);

			// xAxisValueLabels
			var xAxisValueLabels = this.GetScatterGraphXAxisLabels(xAchisSectionHoursSize);
			// The labels are built with 2-hour steps, matching the 12 columns of the grid.
			this.DrawScatterGraphXAxisLabels(canvas, rect, xAxisValueLabels);

			// yAxisValueLabels
			// set the language culture for the Y-axis times
			var cultureInfo = new CultureInfo(chartData.Configuration.LanguageCode);
			var yAxisValueLabels = this.GetScatterGraphYAxisLabels(bgMaxValue, yAchisSectionSize, bgUnit, cultureInfo);
			this.DrawScatterGraphYAxisLabels(canvas, rect, yAxisValueLabels, this.ScatterGraphBgUnitText(bgUnit));

			// Must come last: it covers points and lines that spill past rect.
			HideOutOfBoundsParts(canvas, rect);
		}

		/// <summary>
		/// Paints 4-unit white strips just outside the top, left, right and bottom of rect. This
		/// hides points of radius 3.5 that were clipped to an edge, and any label text under the
		/// strips. It assumes a white page background.
		/// </summary>
		private void HideOutOfBoundsParts(SKCanvas canvas, SKRect rect)
		{
			var upperRect = SKRect.Create(rect.Left, rect.Top - 4, rect.Width, 4);
			canvas.DrawRect(upperRect, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.White) });

			// The side strips are rect.Height + 8 tall, starting 4 above the top, so they also
			// cover the corners between the top and bottom strips.
			var leftRect = SKRect.Create(rect.Left - 4, rect.Top - 4, 4, rect.Height + 8);
			canvas.DrawRect(leftRect, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.White) });

			var rightRect = SKRect.Create(rect.Right, rect.Top - 4, 4, rect.Height + 8);
			canvas.DrawRect(rightRect, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.White) });

			var bottomRect = SKRect.Create(rect.Left, rect.Bottom, rect.Width, 4);
			canvas.DrawRect(bottomRect, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.White) });
		}

		/// <summary>
		/// Axis title for the graph, chosen by unit: the mmol/L text for MmolPerLiter and the mg/dL
		/// text for any other unit.
		/// </summary>
		private string ScatterGraphBgUnitText(BgUnit bgUnit)
		{
			return bgUnit == BgUnit.MmolPerLiter ? Resources.ScatterGraphYAxisTitleMmolPerLiter : Resources.ScatterGraphYAxisTitleMgPerDeciliter;
		}

		/// <summary>
		/// Table label for the average BG row, chosen by unit like the axis title.
		/// </summary>
		private string BgTableBgUnitText(BgUnit bgUnit)
		{
			return bgUnit == BgUnit.MmolPerLiter ? Resources.AverageBgValuePerDayMmolPerLiter : Resources.AverageBgValuePerDayMgPerDeciliter;
		}

		/// <summary>
		/// Returns mg/dL input unchanged. For any other unit it divides by 18.0182 and rounds to
		/// one decimal; for example 180 becomes 9.99, rounded to 10.0. Internal and static, so it
		/// can be called without an instance.
		/// </summary>
		internal static float MgToMmollEvaluator(BgUnit bgUnit, float inputValue)
		{
			return bgUnit == BgUnit.MgPerDeciliter ? inputValue : (float)Math.Round(inputValue / 18.0182f, 1);
		}

		/// <summary>
		/// Plots one marker per BG value at its time of day and its value, colored by where it
		/// falls. Values above the axis maximum are clamped to the top and drawn as triangles;
		/// negative values are skipped.
		/// </summary>
		private void BgScatterGraphPlotValues(SKCanvas canvas, SKRect rect, IEnumerable<BgValue> bgValues, BgUnit bgUnit, float bgTargetAreaUpper, float bgTargetAreaLower, float bgMaxValue)
		{
			var bgValueOutOfRangePaint = new SKPaint
			{
				Color = this.ResourceService.GetColor(MyLifeColor.Grey),
				Style = SKPaintStyle.Stroke,
				StrokeWidth = 0.5f
			};

			// The grey 0.5-wide stroke outlines every marker; it is disposed when plotting ends.
			using (var strokePaint = bgValueOutOfRangePaint)
			{
				// One fill paint is reused for every point; its color is set again in each pass of
				// the switch.
				var fillPaint = new SKPaint() { Style = SKPaintStyle.Fill };

				using (var bgValuePaint = fillPaint)
				{
					foreach (var bgValue in bgValues)
					{
						var value = MgToMmollEvaluator(bgUnit, bgValue.Value);
						var isAboveMaxValue = false;

						// The cases are checked from top to bottom and the first match wins. The
						// above-maximum case therefore comes before the above-target one, and a
						// value that is both is marked yellow, not orange.
						switch (value)
						{
							// is negative value
							case float result when !(result >= 0):
								// !(result >= 0) is true for negative values and for NaN, so both
								// are left out of the graph.
								continue;
							// bg value is top of readable range
							case float result when result > bgMaxValue:
								isAboveMaxValue = true;
								// Clamps the value to the axis top so the triangle sits on the top
								// edge instead of off the graph.
								value = bgMaxValue;
								bgValuePaint.Color = this.ResourceService.GetColor(MyLifeColor.Yellow);
								break;
							// bg value is in top/mid range
							case float result when result > bgTargetAreaUpper:
								// With a target range of 70–180 mg/dL, a value of 250 is orange
								// here, 60 is red in the next case and 120 is green.
								bgValuePaint.Color = this.ResourceService.GetColor(MyLifeColor.Orange);
								break;
							// bg value is in mid/bot range
							case float result when result < bgTargetAreaLower:
								bgValuePaint.Color = this.ResourceService.GetColor(MyLifeColor.Red);
								break;
							// default bg value is not in top, mid or bot range
							default:
								bgValuePaint.Color = this.ResourceService.GetColor(MyLifeColor.Green);
								break;
						}

						// Only the clock time is used, so readings from every day in the range are
						// stacked onto one 24-hour axis.
						var time = bgValue.Timestamp.TimeOfDay;
						const float maxPixelTimeOfDay = (60 * 24);                // 24 hrs * (60 minutes/1 hr) = maximum time of day
						var timeOfDayMinutes = time.TotalMinutes;                  // getting minutes since midnight
						// Minutes since midnight over 1440 gives the horizontal share of the
						// width; 12:00 is 720 minutes and maps to the middle.
						var posXTimeOfDay = this.MapValueToPixel((float)timeOfDayMinutes, maxPixelTimeOfDay, rect.Width);
						var posYValue = this.MapValueToPixel(value, bgMaxValue, rect.Height);
						// Screen Y grows downward, so the mapped height is subtracted from the
						// bottom edge.
						var point = new SKPoint(rect.Left + posXTimeOfDay, rect.Bottom - posYValue);

						if (isAboveMaxValue)
						{
							// Moves the clamped marker down by its height plus the stroke width,
							// so the triangle's tip ends up just inside the top edge.
							point.Y += 2 + strokePaint.StrokeWidth;
							this.DrawEquilateralTriangle(canvas, point, 2, strokePaint, bgValuePaint);
						}
						else
						{
							// draw bg values
							canvas.DrawCircle(point.X, point.Y, 3.5f, bgValuePaint);
							// draw outter border
							canvas.DrawCircle(point.X, point.Y, 3.5f, strokePaint);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a closed triangle with its first corner height units above origin and the other
		/// two corners made by turning that corner around origin. The triangle is then filled and
		/// outlined.
		/// </summary>
		private void DrawEquilateralTriangle(SKCanvas canvas, SKPoint origin, float height, SKPaint strokePaint, SKPaint fillPaint)
		{
			using (var path = new SKPath())
			{
				var trianglePoint = origin;
				trianglePoint.Y -= height;

				// Start drawing triangle
				path.MoveTo(trianglePoint);

				for (var i = 1; i < 3; i++)
				{
					// 3 * 40 * i gives turns of 120 and 240 degrees around origin, which place the
					// three corners evenly around it.
					SKMatrix matrix = SKMatrix.MakeRotationDegrees((float)(3d * 40 * i), origin.X, origin.Y);

					// Draw triangle
					path.LineTo(matrix.MapPoint(trianglePoint));
				}

				path.LineTo(trianglePoint);
				path.Close();

				canvas.DrawPath(path, fillPaint);
				canvas.DrawPath(path, strokePaint);
			}
		}

		/// <summary>
		/// Returns the clock labels from 00:00 in sectionSizeInHours steps, then "24:00". With
		/// 2-hour steps that is 12 labels plus the end label, 13 in all.
		/// </summary>
		private string[] GetScatterGraphXAxisLabels(int sectionSizeInHours)
		{
			var sectionsCount = 24 / sectionSizeInHours;

			var xAxisValues = new List<string>();
			// Only the hour and minute of today's date are used for the labels.
			var day = DateTime.Today;

			for (var i = 0; i < sectionsCount; i++)
			{
				xAxisValues.Add(day.AddHours(sectionSizeInHours * i).ToString("HH:mm"));
			}

			// Added as a literal because adding 24 hours to a date would wrap around to 00:00.
			xAxisValues.Add("24:00");

			return xAxisValues.ToArray();
		}

		/// <summary>
		/// Returns one label per horizontal band, starting at 0: 0, 100, 200, 300 for a 400 maximum
		/// with 100 steps. The top value gets no label; the axis title takes that place.
		/// </summary>
		private string[] GetScatterGraphYAxisLabels(double maxYAxisValue, double yAxisSectionSize, BgUnit bgUnit, CultureInfo ci)
		{
			const int decimals0 = 0;
			const int decimals1 = 1;

			int decimalPlacesCount = decimals0;
			if (bgUnit == BgUnit.MmolPerLiter)
				decimalPlacesCount = decimals1;
			// Ceiling means a maximum that is not a whole multiple of the step still gets a band
			// for the remainder.
			var yAxisSections = (int)Math.Ceiling(maxYAxisValue / yAxisSectionSize);
			var yAxisValues = new List<string>();

			for (var i = 0; i < yAxisSections; i++)
			{
				string fValues = GetRoundedValue((decimal)(yAxisSectionSize * i), decimalPlacesCount, ci);
				yAxisValues.Add(fValues);
			}

			return yAxisValues.ToArray();
		}

		/// <summary>
		/// Both ends are inclusive, so a limit equal to 0 or to the maximum still counts as inside.
		/// </summary>
		private bool IsInsideValueRange(float value, float minValue, float maxValue)
		{
			return value >= minValue && value <= maxValue;
		}

		/// <summary>
		/// Linear scale from 0..maxValue onto 0..maxPixel, e.g. 200 of 400 on a 200-unit height
		/// gives 100. A maxValue of 0 makes the scale divide by zero.
		/// </summary>
		private float MapValueToPixel(float value, float maxValue, float maxPixel)
		{
			return (maxPixel / maxValue) * value;
		}

		private void DrawScatterGraphTargetBgArea(SKCanvas canvas, SKRect rect, float targetBgUpper, float targetBgLower)
		{
			// The band runs from the mapped upper limit down to the mapped lower limit, both
			// measured up from the bottom edge.
			var targetBgAreaRect = new SKRect(rect.Left, rect.Bottom - targetBgUpper, rect.Right, rect.Bottom - targetBgLower);
			// White drawn with SoftLight blending lightens the grey grid under it instead of
			// covering it, so grid lines stay visible in the band.
			canvas.DrawRect(targetBgAreaRect, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.White), BlendMode = SKBlendMode.SoftLight });
		}

		private void DrawScatterGraphLimitLine(SKCanvas canvas, SKRect rect, float limit)
		{
			// Dashes of 0.1 on and 5 off, drawn with round caps at width 2, show up as a row of
			// small dots.
			var pathEffect = SKPathEffect.CreateDash(new float[] { (float)0.1, 5 }, 0);
			var strokeCap = SKStrokeCap.Round;

			// The line is inset 2 units at each end so the round caps stay inside rect.
			canvas.DrawLine(rect.Left + 2, rect.Bottom - limit, rect.Right + -2, rect.Bottom - limit, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.Grey), PathEffect = pathEffect, StrokeWidth = 2, StrokeCap = strokeCap });
		}

		/// <summary>
		/// Puts the labels 10 units below the graph. The first starts at the left edge, the inner
		/// ones are centred on their grid positions and the last ends at the right edge, so none
		/// sticks out past rect.
		/// </summary>
		private void DrawScatterGraphXAxisLabels(SKCanvas canvas, SKRect rect, string[] xAxisValueLabels)
		{
			var font = this.ResourceService.GetFont(MyLifeFont.ScatterGraphAxisLabel);

			// The spacing splits the width into labels-minus-one gaps: 13 labels over a 480 width
			// gives 40 per gap.
			var offset = rect.Width / (xAxisValueLabels.Length - 1);

			var path = new SKPath();
			path.MoveTo(new SKPoint(rect.Left, rect.Bottom + 10));
			path.LineTo(new SKPoint(rect.Right, rect.Bottom + 10));

			// first
			var xOffset = (float)0;
            canvas.DrawTextOnPath(xAxisValueLabels[0], path, xOffset, 0, font);

			// in between
			for (var valuesCounter = 1; valuesCounter < xAxisValueLabels.Length - 1; valuesCounter++)
			{
				var labelWidth = font.MeasureText(xAxisValueLabels[valuesCounter]);
				// Centres the label on its tick mark; the added 1 moves each centred label one
				// unit to the right.
				xOffset = (offset * valuesCounter) - labelWidth / 2 + 1;
				canvas.DrawTextOnPathAt(xAxisValueLabels[valuesCounter], path, xOffset, 0, font);
			}

			// last
			var labelWidth2 = font.MeasureText(xAxisValueLabels[xAxisValueLabels.Length - 1]);
			// Ends the last label exactly at the right edge: with 12 gaps of 40 and a label 25
			// wide it starts at 455.
			xOffset = (offset * (xAxisValueLabels.Length - 1)) - labelWidth2;
			canvas.DrawTextOnPathAt(xAxisValueLabels[xAxisValueLabels.Length - 1], path, xOffset, 0, font);
		}

		/// <summary>
		/// Writes the value labels up the left side, each one band higher than the last, starting 5
		/// units above the bottom. The unit title goes 10 units below the top.
		/// </summary>
		private void DrawScatterGraphYAxisLabels(SKCanvas canvas, SKRect rect, string[] yAxisValueLabels, string yAxisTitle)
		{
			var scatterGraphAxisLabelFont = this.ResourceService.GetFont(MyLifeFont.ScatterGraphAxisLabel);

			var path = new SKPath();
			path.MoveTo(new SKPoint(rect.Left, rect.Bottom - 5));
			path.LineTo(new SKPoint(rect.Right, rect.Bottom - 5));

			// all others
			var offset = rect.Height / yAxisValueLabels.Length;
			for (var valuesCounter = 0; valuesCounter < yAxisValueLabels.Length; valuesCounter++)
			{
				// A negative vertical offset on DrawTextOnPath moves the text up from the baseline
				// path, one band per label.
				var yOffset = (offset * valuesCounter) * -1;
				canvas.DrawTextOnPath(yAxisValueLabels[valuesCounter], path, 0, yOffset, scatterGraphAxisLabelFont);
			}

			path.Reset();
			path.MoveTo(new SKPoint(rect.Left, rect.Top + 10));
			path.LineTo(new SKPoint(rect.Right, rect.Top + 10));

			canvas.DrawTextOnPath(yAxisTitle, path, 0, 0, scatterGraphAxisLabelFont);
		}

		/// <summary>
		/// Fills rect with light grey and draws white lines between the sections.
		/// </summary>
		private void DrawScatterGraphGrid(SKCanvas canvas, SKRect rect, int xAxisSections, int yAxisSections)
		{
			canvas.DrawRect(rect, new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.LightGrey) });

			var separatorPaint = new SKPaint() { Color = this.ResourceService.GetColor(MyLifeColor.White), StrokeWidth = 1 };

			// The column width is cut to a whole number: a 500 width over 12 columns gives 41, so
			// the lines sit at 41, 82 … 451 and the last column is wider.
			var xAxisSectionSize = (int)rect.Width / xAxisSections;
			for (var i = 1; i < xAxisSections; i++)
			{
				var start = new SKPoint(rect.Left + (xAxisSectionSize * i), rect.Bottom);
				var end = new SKPoint(rect.Left + (xAxisSectionSize * i), rect.Top);
				canvas.DrawLine(start.X, start.Y, end.X, end.Y, separatorPaint);
			}

			// Same whole-number cut for the rows, counted down from the top edge.
			var yAxisSectionSize = (int)rect.Height / yAxisSections;
			for (var i = 1; i < yAxisSections; i++)
			{
				var start = new SKPoint(rect.Left, rect.Top + (yAxisSectionSize * i));
				var end = new SKPoint(rect.Right, rect.Top + (yAxisSectionSize * i));

				canvas.DrawLine(start.X, start.Y, end.X, end.Y, separatorPaint);
			}
		}

		/// <summary>
		/// Insulin heading with a title only; the empty left and right texts make
		/// CreateSectionHeading skip that line.
		/// </summary>
		public void CreateInsulinSectionHeading(SKCanvas canvas, SKRect rect)
		{
			this.CreateSectionHeading(canvas, rect, Resources.InsulinSectionHeader, "", "");
		}

		/// <summary>
		/// Large insulin donut with a two-line bolus/basal legend and no centre label.
		/// </summary>
		public void CreateInsulinDonutChart(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData)
		{
			var sectorList = CreateSectorList(chartData);
			DrawDonutChart(canvas, sectorList, rect);

			var legendValues = CreateInsulinDonutChartValueList(chartData);

			DrawDonutChartLegendBig(canvas, rect, legendValues);
		}

		/// <summary>
		/// Compact form of CreateInsulinDonutChart, with the legend values at 65% of the width.
		/// </summary>
		public void CreateInsulinDonutChartSmall(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData)
		{
			var sectorList = CreateSectorList(chartData);
			DrawDonutChart(canvas, sectorList, rect);

			var legendValues = CreateInsulinDonutChartSmallValueList(chartData);

			DrawDonutChartLegendSmall(canvas, rect, legendValues);
		}

		/// <summary>
		/// Three-row table of insulin, basal and bolus per day, each with one decimal.
		/// </summary>
		public void CreateInsulinTable(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData)
		{
			const int decimalPlacesCount = 1;

			// text values
			var cultureInfo = new CultureInfo(chartData.Configuration.LanguageCode);
			var averageInsulinPerDayText = GetRoundedValue(chartData.InsulinPerDay, decimalPlacesCount, cultureInfo);
			// The basal row adds pen basal to basal, so both sources show as a single value.
			var averageBaselPerDayText = GetRoundedValue(chartData.BasalPerDay + chartData.PenBasalPerDay, decimalPlacesCount, cultureInfo);
			var averageBolusPerDayText = GetRoundedValue(chartData.BolusPerDay, decimalPlacesCount, cultureInfo);

			// table values
			const float lineHeightOffset = 4;
			var textFontPaint = this.ResourceService.GetFont(MyLifeFont.BigTableText);

			var thickLinePaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				Color = SKColors.LightGray,
				StrokeWidth = 1
			};

			var tableTextValues = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>(Resources.AverageInsulinPerDay, averageInsulinPerDayText),
				new KeyValuePair<string, string>(Resources.AverageBaselPerDay, averageBaselPerDayText),
				new KeyValuePair<string, string>(Resources.AverageBolusPerDay, averageBolusPerDayText),
			};

			CreateTable(canvas, rect, textFontPaint, lineHeightOffset, thickLinePaint, tableTextValues);
		}

		/// <summary>
		/// Compact insulin table, laid out like CreateInsulinTable but in the smaller font and a
		/// trimmed rect.
		/// </summary>
		public void CreateInsulinTableSmall(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData)
		{
			const int decimalPlacesCount = 1;

			// text values
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
			// Values are the same as in the large table; only the rect and the font differ.
			var averageInsulinPerDayText = GetRoundedValue(chartData.InsulinPerDay, decimalPlacesCount, cultureInfo);
			var averageBaselPerDayText = GetRoundedValue(chartData.BasalPerDay + chartData.PenBasalPerDay, decimalPlacesCount, cultureInfo);
			var averageBolusPerDayText = GetRoundedValue(chartData.BolusPerDay, decimalPlacesCount, cultureInfo);

			// move dimension rect due to the large ratio between text font and line height
			rect = new SKRect
			{
				Top = rect.Top + 10,
				Bottom = rect.Bottom - 2,
				Left = rect.Left,
				Right = rect.Right
			};

			// table values
			const float lineHeightOffset = 4;
			// The small font is paired with a rect that starts 10 units lower and ends 2 units
			// higher.
			var textFontPaint = this.ResourceService.GetFont(MyLifeFont.SmallTableText);

			var thickLinePaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				Color = SKColors.LightGray,
				StrokeWidth = 1
			};

			var tableTextValues = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>(Resources.AverageInsulinPerDay, averageInsulinPerDayText),
				new KeyValuePair<string, string>(Resources.AverageBaselPerDay, averageBaselPerDayText),
				new KeyValuePair<string, string>(Resources.AverageBolusPerDay, averageBolusPerDayText),
			};

			CreateTable(canvas, rect, textFontPaint, lineHeightOffset, thickLinePaint, tableTextValues);
		}

		/// <summary>
		/// Same layout as the BG heading, with the weekly overview title.
		/// </summary>
		public void CreateWeeklyOverviewSectionHeading(SKCanvas canvas, SKRect rect, string patientName, DateTime starTime, DateTime endTime, CultureInfo ci)
		{
			// watch out for date time format depending on system settings
			var rightText = starTime.ToString("d", ci) + " - " + endTime.ToString("d", ci);
			this.CreateSectionHeading(canvas, rect, Resources.WeeklyOverviewSectionHeader, patientName, rightText);
		}

		/// <summary>
		/// Hands the drawing to a new TimelineChart that shares this factory's resource service;
		/// noteRect is passed through unchanged.
		/// </summary>
		public void CreateTimeLineChart(SKCanvas canvas, SKRect rect, SKRect noteRect, IChartDataTimeLine chartData)
		{
			var timelineChart = new TimelineChart(this.ResourceService);
			timelineChart.DrawTimelineChart(canvas, rect, noteRect, chartData);
		}

		/// <summary>
		/// Formats value with exactly decimalPlacesCount decimals in the given culture, e.g. 7.26
		/// with 1 becomes "7.3" in English or "7,3" in German, and 45.6 with 0 becomes "46". Throws
		/// for a null culture or a negative count.
		/// </summary>
		internal static string GetRoundedValue(decimal value, int decimalPlacesCount, System.Globalization.CultureInfo culture)
		{
			if (culture == null) { throw new ArgumentNullException("culture", "must not be null"); }
			if (decimalPlacesCount < 0) { throw new ArgumentException("must not be negative", "decimalPlacesCount"); }

			// "0" gives a whole number; otherwise "0." is followed by one zero per decimal place,
			// so 2 gives "0.00".
			string format = decimalPlacesCount == 0
				? "0"
				: "0." + (new string('0', decimalPlacesCount));

			return value.ToString(format, culture);
		}

		/// <summary>
		/// Draws the title at the top of rect and a thin divider at 70% of its height. Under it,
		/// leftText goes flush left and rightText flush right, both on the bottom edge.
		/// </summary>
		private void CreateSectionHeading(SKCanvas canvas, SKRect rect, string title, string leftText, string rightText)
		{
			var linePaint = new SKPaint
			{
				IsAntialias = true,
				Color = this.ResourceService.GetColor(MyLifeColor.Grey),
				StrokeWidth = 0.5f
			};

			using (var paintLine = linePaint)
			{
				using (var titleFontPaint = this.ResourceService.GetFont(MyLifeFont.SectionHeaderTitle))
				{
					using (var numberFontPaint = this.ResourceService.GetFont(MyLifeFont.SectionHeaderSubTitle))
					{
						using (var path = new SKPath())
						{
							SKRect textBounds = new SKRect();

							// The title's height decides its baseline, so the top of the title
							// text meets the top of rect.
							titleFontPaint.MeasureText(title, ref textBounds);

							path.MoveTo(new SKPoint(rect.Left, rect.Top + textBounds.Height));
							path.LineTo(new SKPoint(rect.Right, rect.Top + textBounds.Height));

							canvas.DrawTextOnPath(title, path, 0, 0, titleFontPaint);

							// In a 40-unit tall heading the divider sits 28 units down, between
							// the title and the bottom line.
							var lineOffset = rect.Height * 0.7f;

							canvas.DrawLine(rect.Left, rect.Top + lineOffset, rect.Right, rect.Top + lineOffset, paintLine);

							// add left and rightText
							path.Reset();

							path.MoveTo(new SKPoint(rect.Left, rect.Bottom));
							path.LineTo(new SKPoint(rect.Right, rect.Bottom));

							// An empty string skips the draw, which is how the insulin heading
							// leaves this line blank.
							if (leftText.Length > 0)
							{
								// paint left: patient name
								canvas.DrawTextOnPath(leftText, path, 0, 0, numberFontPaint);
							}

							if (rightText.Length > 0)
							{
								// paint, right: dates
								numberFontPaint.TextAlign = SKTextAlign.Right;
								canvas.DrawTextOnPath(rightText, path, 0, 0, numberFontPaint);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the total reading count and its caption centred in the donut's hole. The path
		/// runs from rect.Left across rect.Height, which is the donut's diameter, at its vertical
		/// middle.
		/// </summary>
		private void DrawDonutChartTotalReadingsLabel(SKCanvas canvas, SKRect rect, float verticalOffsetValue, float verticalOffsetDescription, SKPaint valuePaint, IChartDataBg chartData)
		{
			using (var descriptionFont = this.ResourceService.GetFont(MyLifeFont.DonutChartDescription))
			{
				using (var path = new SKPath())
				{
					path.MoveTo(new SKPoint(rect.Left, (rect.Top + rect.Height / 2)));
					path.LineTo(new SKPoint(rect.Left + rect.Height, (rect.Top + rect.Height / 2)));

					// The count is the number of BG values, not a sum of the percentages.
					var totalAmountText = $"{chartData.BgValues.Count()}";
					var textWidth = valuePaint.MeasureText(totalAmountText);
					// Half the path minus half the text width centres the text on the donut.
					var textOffset = path.Bounds.Width / 2 - textWidth / 2; // center text
					canvas.DrawTextOnPathAt(totalAmountText, path, textOffset, verticalOffsetValue, valuePaint);

					var totalReadings = Resources.TotalReadings;
					var textWidth2 = descriptionFont.MeasureText(totalReadings);
					textOffset = path.Bounds.Width / 2 - textWidth2 / 2; // center text
					canvas.DrawTextOnPathAt(totalReadings, path, textOffset, verticalOffsetDescription, descriptionFont);
				}
			}
		}

		/// <summary>
		/// Builds the three BG legend entries (above, within, below target) for the large legend,
		/// stacked at 15%, 50% and 85% of the height.
		/// </summary>
		private IEnumerable<DonutChartLegendValue> CreateBgDonutChartValueList(IChartDataBg chartData)
		{
			const int decimalPlacesCount = 0;

			// text values
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
            decimal zeroPercentValue = 0;
			// Fallback text "0" in the report culture, shown when a rounded percentage is
			// negative.
			var defaultPercentageValue = GetRoundedValue(zeroPercentValue, decimalPlacesCount, cultureInfo);
			var aboveTargetPercentageText = GetRoundedValue(chartData.TargetPercentages.AboveTargetPercent, decimalPlacesCount, cultureInfo);
			var withinTargetPercentageText = GetRoundedValue(chartData.TargetPercentages.WithinTargetPercent, decimalPlacesCount, cultureInfo);
			var belowTargetPercentageText = GetRoundedValue(chartData.TargetPercentages.BelowTargetPercent, decimalPlacesCount, cultureInfo);
            
            var legendValues = new List<DonutChartLegendValue>
			{
				new DonutChartLegendValue
				{
					// The whole-number text is parsed back to check its sign; a value such as -1
					// shows as "0%", while 46 shows as "46%".
					Value = !string.IsNullOrEmpty(aboveTargetPercentageText) && int.Parse(aboveTargetPercentageText) >= 0 ? $"{aboveTargetPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.TargetPercentageAbove,
					RelativeHorizontalPosition = (float)0.75,
					RelativeVerticalPosition = (float)0.15,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartAboveTarget),
				},
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(withinTargetPercentageText) && int.Parse(withinTargetPercentageText) >= 0 ? $"{withinTargetPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.TargetPercentageWithin,
					RelativeHorizontalPosition = (float)0.75,
					RelativeVerticalPosition = (float)0.5,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartWithinTarget),
				},
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(belowTargetPercentageText) && int.Parse(belowTargetPercentageText) >= 0 ? $"{belowTargetPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.TargetPercentageBelow,
					RelativeHorizontalPosition = (float)0.75,
					RelativeVerticalPosition = (float)0.85,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartBelowTarget),
				},
			};

			return legendValues;
		}

		/// <summary>
		/// Same entries as the large BG legend, but in small fonts and placed at 65% of the width.
		/// </summary>
		private IEnumerable<DonutChartLegendValue> CreateBgDonutChartSmallValueList(IChartDataBg chartData)
		{
			const int decimalPlacesCount = 0;

			// text values
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
            decimal zeroPercentValue = 0;
			var defaultPercentageValue = GetRoundedValue(zeroPercentValue, decimalPlacesCount, cultureInfo);
			var aboveTargetPercentageText = GetRoundedValue(chartData.TargetPercentages.AboveTargetPercent, decimalPlacesCount, cultureInfo);
			var withinTargetPercentageText = GetRoundedValue(chartData.TargetPercentages.WithinTargetPercent, decimalPlacesCount, cultureInfo);
			var belowTargetPercentageText = GetRoundedValue(chartData.TargetPercentages.BelowTargetPercent, decimalPlacesCount, cultureInfo); 

            var legendValues = new List<DonutChartLegendValue>
			{
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(aboveTargetPercentageText) && int.Parse(aboveTargetPercentageText) >= 0 ? $"{aboveTargetPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.TargetPercentageAbove,
					RelativeHorizontalPosition = (float)0.65,
					RelativeVerticalPosition = (float)0.15,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartAboveTargetSmall),
				},
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(withinTargetPercentageText) && int.Parse(withinTargetPercentageText) >= 0? $"{withinTargetPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.TargetPercentageWithin,
					RelativeHorizontalPosition = (float)0.65,
					RelativeVerticalPosition = (float)0.5,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartWithinTargetSmall),
				},
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(belowTargetPercentageText) && int.Parse(belowTargetPercentageText) >= 0 ? $"{belowTargetPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.TargetPercentageBelow,
					RelativeHorizontalPosition = (float)0.65,
					RelativeVerticalPosition = (float)0.85,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartBelowTargetSmall),
				},
			};

			return legendValues;
		}

		/// <summary>
		/// Two insulin legend entries, bolus over basal, at a third and two thirds of the height. A
		/// negative percentage shows as "0%".
		/// </summary>
		private IEnumerable<DonutChartLegendValue> CreateInsulinDonutChartValueList(IChartDataInsulin chartData)
		{
			const int decimalPlacesCount = 0;

			// text values
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
            decimal zeroPercentValue = 0;
			var defaultPercentageValue = GetRoundedValue(zeroPercentValue, decimalPlacesCount, cultureInfo);

			var bolusPercentageText = GetRoundedValue(chartData.BolusPercentage, decimalPlacesCount, cultureInfo);
			var basalPercentageText = GetRoundedValue(chartData.BasalPercentage, decimalPlacesCount, cultureInfo);

			var legendValues = new List<DonutChartLegendValue>
			{
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(bolusPercentageText) && int.Parse(bolusPercentageText) >= 0 ? $"{bolusPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.PercentageBolus,
					RelativeHorizontalPosition = (float)0.75,
					RelativeVerticalPosition = (float)0.33,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartBolus),
				},
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(basalPercentageText) && int.Parse(basalPercentageText) >= 0 ? $"{basalPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.PercentageBasal,
					RelativeHorizontalPosition = (float)0.75,
					RelativeVerticalPosition = (float)0.66,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartBasal),
				},
			};

			return legendValues;
		}

		/// <summary>
		/// Compact insulin legend, same as the large one but in small fonts and placed at 65% of
		/// the width.
		/// </summary>
		private IEnumerable<DonutChartLegendValue> CreateInsulinDonutChartSmallValueList(IChartDataInsulin chartData)
		{
			const int decimalPlacesCount = 0;

			// text values
			var cultureInfo = new System.Globalization.CultureInfo(chartData.Configuration.LanguageCode);
            decimal zeroPercentValue = 0;
			var defaultPercentageValue = GetRoundedValue(zeroPercentValue, decimalPlacesCount, cultureInfo);

			var bolusPercentageText = GetRoundedValue(chartData.BolusPercentage, decimalPlacesCount, cultureInfo);
			var basalPercentageText = GetRoundedValue(chartData.BasalPercentage, decimalPlacesCount, cultureInfo);

			var legendValues = new List<DonutChartLegendValue>
			{
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(bolusPercentageText) && int.Parse(bolusPercentageText) >= 0 ? $"{bolusPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.PercentageBolus,
					RelativeHorizontalPosition = (float)0.65,
					RelativeVerticalPosition = (float)0.33,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartBolusSmall),
				},
				new DonutChartLegendValue
				{
					Value = !string.IsNullOrEmpty(basalPercentageText) && int.Parse(basalPercentageText) >= 0 ? $"{basalPercentageText}%" : $"{defaultPercentageValue}%",
					Description = Resources.PercentageBasal,
					RelativeHorizontalPosition = (float)0.65,
					RelativeVerticalPosition = (float)0.66,
					Paint = this.ResourceService.GetFont(MyLifeFont.DonutChartBasalSmall),
				},
			};

			return legendValues;
		}

		/// <summary>
		/// Draws each value right-aligned to end at its relative width, with the description
		/// starting 5 units to its right. Both sit at the entry's relative height plus 5.
		/// </summary>
		private void DrawDonutChartLegendSmall(SKCanvas canvas, SKRect rect, IEnumerable<DonutChartLegendValue> legendValues)
		{
			using (var path = new SKPath())
			{
				using (var descriptionPath = new SKPath())
				{
					foreach (var legendValue in legendValues)
					{
						var horizontalPosition = rect.Width * legendValue.RelativeHorizontalPosition;
						// Example: rect 200×100 with 0.65 and 0.5 puts the value's right end at
						// 130 and its baseline 55 units below the top.
						var verticalPosition = rect.Height * legendValue.RelativeVerticalPosition + 5;

						// draw percentage
						path.Reset();
						path.MoveTo(new SKPoint(rect.Left, rect.Top + verticalPosition));
						path.LineTo(new SKPoint(rect.Left + horizontalPosition, rect.Top + verticalPosition));

						// Sets the alignment on the entry's own paint, so the text ends where the
						// path ends, at horizontalPosition.
						legendValue.Paint.TextAlign = SKTextAlign.Right;
						canvas.DrawTextOnPath(legendValue.Value, path, 0, 0, legendValue.Paint);

						// draw description
						descriptionPath.Reset();
						descriptionPath.MoveTo(new SKPoint(rect.Left + horizontalPosition + 5, rect.Top + verticalPosition));
						// The description path runs 50 units past rect.Right, so a longer caption
						// is not cut off at the rect's edge.
						descriptionPath.LineTo(new SKPoint(rect.Right + 50, rect.Top + verticalPosition));

						using (var descriptionFont = this.ResourceService.GetFont(MyLifeFont.DonutChartDescription))
						{
							canvas.DrawTextOnPath(legendValue.Description, descriptionPath, 0, 0, descriptionFont);
						}
					}
				}
			}
		}

		private void DrawDonutChartLegendBig(SKCanvas canvas, SKRect rect, IEnumerable<DonutChartLegendValue> legendValues)
		{
			const int offsetHorizontal = 5;
			const int offsetVertical = 10;
			const int maxWidthDescription = 55;

			using (var path = new SKPath())
			{
				foreach (var legendValue in legendValues)
				{
					// Resets for each entry, so every description starts 15 units below its own
					// value line.
					var posY = (int)15; // start with same vertical offset for all line values

					path.Reset();
					path.MoveTo(new SKPoint(rect.Left, rect.Top + (rect.Height * legendValue.RelativeVerticalPosition)));
					path.LineTo(new SKPoint(rect.Right, rect.Top + (rect.Height * legendValue.RelativeVerticalPosition)));

					legendValue.Paint.TextAlign = SKTextAlign.Right;
					canvas.DrawTextOnPath(legendValue.Value, path, 0, offsetHorizontal, legendValue.Paint);

					// draw description
					using (var descriptionFont = this.ResourceService.GetFont(MyLifeFont.DonutChartDescription))
					{
						descriptionFont.TextAlign = SKTextAlign.Right;

						// Splits the description into lines that fit the 55 width in this font;
						// each line is then drawn right-aligned in turn.
						var wrappedText = PageLayoutUtils.WrapText(legendValue.Description, maxWidthDescription, descriptionFont);

						foreach (var individualLine in wrappedText)
						{
							canvas.DrawTextOnPath(individualLine, path, 0, posY, descriptionFont);
							posY += offsetVertical;
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns the bolus and basal percentages into ring fractions, e.g. 40 and 60 give 0.4 and
		/// 0.6. When both are negative, a single grey full ring is returned instead.
		/// </summary>
		private IEnumerable<DonutChartSector> CreateSectorList(IChartDataInsulin chartData)
		{
			if (chartData.BolusPercentage < 0 && chartData.BasalPercentage < 0)
			{
				return NegativePercentageDonutChartSectors();
			}

			var sectorList = new List<DonutChartSector>
			{
				new DonutChartSector()
				{
					SectorSize = (float)chartData.BolusPercentage/100,
					SectorPaint = new SKPaint { IsAntialias = true, Color = this.ResourceService.GetColor(MyLifeColor.Blue) }
				},
				new DonutChartSector()
				{
					SectorSize = (float)chartData.BasalPercentage/100,
					SectorPaint = new SKPaint { IsAntialias = true, Color = this.ResourceService.GetColor(MyLifeColor.Purple) }
				}
			};

			return sectorList;
		}

		/// <summary>
		/// Turns within, below and above target into ring fractions in that order, so the green,
		/// red and orange arcs follow each other clockwise. When all three are negative, the grey
		/// full ring is returned.
		/// </summary>
		private IEnumerable<DonutChartSector> CreateSectorList(IChartDataBg chartData)
		{
			if (chartData.TargetPercentages.WithinTargetPercent < 0 && chartData.TargetPercentages.BelowTargetPercent < 0 && chartData.TargetPercentages.AboveTargetPercent < 0)
			{
				return NegativePercentageDonutChartSectors();
			}

			var sectorList = new List<DonutChartSector>
			{
				new DonutChartSector()
				{
					SectorSize = (float)(float)chartData.TargetPercentages.WithinTargetPercent/(float)100,
					SectorPaint = new SKPaint { IsAntialias = true, Color = this.ResourceService.GetColor(MyLifeColor.Green) }
				},
				new DonutChartSector()
				{
					SectorSize = (float)chartData.TargetPercentages.BelowTargetPercent/100,
					SectorPaint = new SKPaint { IsAntialias = true, Color = this.ResourceService.GetColor(MyLifeColor.Red) }
				},
				new DonutChartSector()
				{
					SectorSize = (float)chartData.TargetPercentages.AboveTargetPercent/100,
					SectorPaint = new SKPaint { IsAntialias = true, Color = this.ResourceService.GetColor(MyLifeColor.Orange) }
				}
			};

			return sectorList;
		}

		/// <summary>
		/// One sector that fills the whole ring in grid grey, used when there is no valid
		/// percentage to show.
		/// </summary>
		private IEnumerable<DonutChartSector> NegativePercentageDonutChartSectors()
		{
			return new List<DonutChartSector>
			{
				new DonutChartSector()
				{
					// A size of 1 is the full ring, since sizes are percentages divided by 100.
					SectorSize = 1,
					SectorPaint = new SKPaint { IsAntialias = true, Color = this.ResourceService.GetColor(MyLifeColor.GridGrey) }
				}
			};
		}

		/// <summary>
		/// Draws the ring with its outer radius at half of rect's height and its hole at 55% of
		/// that radius, centred at rect.Left + radius on the vertical middle. Sectors follow one
		/// another clockwise from a running start point.
		/// </summary>
		private void DrawDonutChart(SKCanvas canvas, IEnumerable<DonutChartSector> sectorList, SKRect rect)
		{
			// donut
			// outside
			var rOut = rect.Height / 2;
			// inside
			var rIn = rOut * 0.55f;

			// Moves the origin to the ring's centre, because the sector paths are built around
			// (0,0).
			canvas.Translate(rect.Left + rOut, rect.MidY);

			// All is true for an empty list, so an empty list draws nothing. A float never equals
			// null, so any list with at least one sector is drawn.
			var hasSector = !sectorList.All(val => val.SectorSize.Equals(null));

			if (hasSector)
			{
				float rad = 0;

				foreach (var sector in sectorList)
				{
					// Each sector starts where the last one ended. Sizes of 0.7, 0.1 and 0.2 give
					// the spans 0–0.7, 0.7–0.8 and 0.8–1.0.
					var path = SKGeometry.CreateSectorPath(rad, rad + sector.SectorSize, rOut, rIn, 0, 0, SKPathDirection.Clockwise);
					rad += sector.SectorSize;

					canvas.DrawPath(path, sector.SectorPaint);
				}
			} 

			// Clears the translation; this also clears any transform the caller had set before.
			canvas.ResetMatrix();
		}

		/// <summary>
		/// One arc of the donut: its share of the full ring and the paint that fills it.
		/// </summary>
		private class DonutChartSector
		{	
			public float SectorSize { get; set; }
			public SKPaint SectorPaint { get; set; }
		}

		/// <summary>
		/// One legend entry: the formatted value, its caption, its position as fractions of rect's
		/// width and height, and the paint used for the value text.
		/// </summary>
		internal class DonutChartLegendValue
		{ 
			public string Value { get; set; }
			public string Description { get; set; }
			public float RelativeHorizontalPosition { get; set; }
            public float RelativeVerticalPosition { get; set; }
			public SKPaint Paint { get; set; }
		}
	}
}
