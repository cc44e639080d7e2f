/*
 * Builds a multi-page PDF report with SkiaSharp. Page 1 is a summary with blood glucose and
 * insulin charts over the whole input range, and weekly overview pages with timeline charts follow
 * it. All layout runs before any drawing: the date range is cut into Monday-based weeks, each
 * week's timeline data gets numbered notes and markers, oversized note and marker sets are split
 * into continuation entries, and the entries are flowed onto pages. Page numbers and the total
 * page count are therefore known before page 1 is drawn. The page layout is instance state that
 * the public Create sets and the layout and drawing helpers read, so it must be assigned before
 * layout starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IxraRel.CommonDataModel;
using IxraRel.Services;
using IxraRel.Properties;
using SkiaSharp;

namespace IxraRel
{
	/// <summary>
	/// Callers go through the public Create, which stores the given layout on the instance before
	/// building the report into a file.
	/// </summary>
	public class MyLifePdfReport : IMyLifePdfReport
	{
		private readonly IDiagramDataService diagramDataService;
		private readonly IPageElementFactory pageElementFactory;
		/// <summary>
		/// Assigned by the public Create and read by the layout calculations and every drawing
		/// helper; it is null until the first public Create call.
		/// </summary>
		private IPageLayout pageLayout;

		public MyLifePdfReport(IDiagramDataService diagramDataService, IPageElementFactory pageElementFactory)
		{
			this.diagramDataService = diagramDataService;
			this.pageElementFactory = pageElementFactory;
		}

		/// <summary>
		/// Precondition: pageLayout is already set, because GetLayoutedWeeklyOverviews reads it
		/// before the document is created. Pages are emitted in order: the summary page first, then
		/// each laid-out week's pages in ascending page number.
		/// </summary>
		internal void Create(IReportInputData input, SKWStream stream, SKDocumentPdfMetadata metadata)
		{
			// Page number of the first weekly overview page
			var startPageNumber = 2;
			var weeklyOverviews = GetLayoutedWeeklyOverviews(startPageNumber, input);

			// The total is the highest page number of any week, or 1 when no week produced a
			// timeline chart, since DefaultIfEmpty yields startPageNumber - 1. For example, weeks
			// ending on pages 3 and 5 give a total of 5.
			var totalPageNumber = weeklyOverviews.Select(elem => elem.EndPageNumber).DefaultIfEmpty(startPageNumber - 1).Max();

			var patientName = input.Patient.FirstName + " " + input.Patient.FamilyName;
			var culture = new CultureInfo(input.Configuration.LanguageCode);
			// Needs to be set here again because the operations above (e.g. creating instances of 'MyLifeImageData') sets the culture to the OS default culture
			Resources.Culture = culture;

			// The document uses the layout's DPI, and every page below is opened with the same
			// layout width and height.
			using (var pdfDocument = SKDocument.CreatePdf(stream, metadata, pageLayout.Dpi))
			{
				using (var page1Canvas = pdfDocument.BeginPage(pageLayout.Width, pageLayout.Height))
				{
					CreateHeader(page1Canvas);
					CreateBgSectionHeading(page1Canvas, patientName, input.StartDate, input.EndDate, culture);

					// The summary statistics cover the full input range, while the weekly pages
					// below request the same data again for each week only.
					var dataBg = diagramDataService.GetChartDataBg(input, input.StartDate, input.EndDate);
					CreateBgDonutChart(page1Canvas, dataBg);
					CreateBgTable(page1Canvas, dataBg);
					CreateBgScatterGraph(page1Canvas, dataBg);

					CreateInsulinSectionHeading(page1Canvas);
					var dataInsulin = diagramDataService.GetChartDataInsulin(input, input.StartDate, input.EndDate);
					CreateInsulinDonutChart(page1Canvas, dataInsulin);
					CreateInsulinTable(page1Canvas, dataInsulin);

					CreateFooter(page1Canvas, 1, totalPageNumber, culture, input.CountryRestrictedURL);
					pdfDocument.EndPage();
				}

				// Every page in a week's inclusive range is emitted, even one that receives no
				// timeline chart, and each page gets the header and the week heading again.
				foreach (var weeklyOverview in weeklyOverviews)
				{
					for (var i = weeklyOverview.StartPageNumber; i <= weeklyOverview.EndPageNumber; i++)
					{
						using (var pageCanvas = pdfDocument.BeginPage(pageLayout.Width, pageLayout.Height))
						{
							CreateHeader(pageCanvas);
							CreateWeeklyOverviewSectionHeading(pageCanvas, patientName, weeklyOverview.StartTime, weeklyOverview.EndTime, culture);

							// The small BG and insulin overview appears only on the first page of
							// each week; continuation pages carry only timeline charts.
							if (i == weeklyOverview.StartPageNumber)
							{
								// Data Overview
								var dataBg = diagramDataService.GetChartDataBg(input, weeklyOverview.StartTime, weeklyOverview.EndTime);
								CreateBgDonutChartSmall(pageCanvas, dataBg);
								CreateBgTableSmall(pageCanvas, dataBg);

								var dataInsulin = diagramDataService.GetChartDataInsulin(input, weeklyOverview.StartTime, weeklyOverview.EndTime);
								CreateInsulinDonutChartSmall(pageCanvas, dataInsulin);
								CreateInsulinTableSmall(pageCanvas, dataInsulin);
							}

							// TimeLine
							var timeLineChartsOfPage = weeklyOverview.TimeLineCharts.Where(elem => elem.PageNumber == i);

							foreach (var timeLineChart in timeLineChartsOfPage)
							{
								CreateTimeLineChart(pageCanvas, timeLineChart.Layout, timeLineChart.Data);
							}

							CreateFooter(pageCanvas, i, totalPageNumber, culture, input.CountryRestrictedURL);
							pdfDocument.EndPage();
						}
					}
				}

				// Any exception from Close is discarded, so the caller gets no error from this
				// step; the using block still disposes the document afterwards.
				try
				{
					//NOTE: This try catch block is a workaround for an unfixed bug:
					//https://bugzilla.xamarin.com/show_bug.cgi?id=32830
					pdfDocument.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		public void Create(IReportInputData input, String path, SKDocumentPdfMetadata metadata, PageLayout layout)
		{
			// The layout must be stored before the inner Create runs, because the weekly layout
			// pass reads it first.
			pageLayout = layout;
			using (var stream = new SKFileWStream(path))
			{
				Create(input, stream, metadata);
			}
		}

		/// <summary>
		/// One week's date range plus its inclusive page span; StartPageNumber is where the week's
		/// small overview is drawn.
		/// </summary>
		internal class MyLifePdfReportWeeklyOverview
		{
			public DateTime StartTime { get; set; }
			public DateTime EndTime { get; set; }
			public int StartPageNumber { get; set; }
			public int EndPageNumber { get; set; }
			public IEnumerable<MyLifePdfReportTimeLineChart> TimeLineCharts { get; set; }
		}

		/// <summary>
		/// One placed chart slice: the data to draw, the page it lands on and its rectangle on that
		/// page.
		/// </summary>
		internal class MyLifePdfReportTimeLineChart
		{
			public int PageNumber { get; set; }
			public IPageLayoutElement Layout { get; set; }
			public IChartDataTimeLine Data { get; set; }
		}

		/// <summary>
		/// Cuts the input range into weeks, lays each week out and chains the page numbers. A week
		/// with no timeline charts produces no entry and uses no page numbers.
		/// </summary>
		private IEnumerable<MyLifePdfReportWeeklyOverview> GetLayoutedWeeklyOverviews(int startPageNumber, IReportInputData inputData)
		{
			var ret = new List<MyLifePdfReportWeeklyOverview>();
			var nextWeeklyOverviewStartPageNumber = startPageNumber;

			// For the calculations we use monday as the first day of the week
			var startDayOfWeek = inputData.StartDate.DayOfWeek == DayOfWeek.Sunday ? 6 : (int)inputData.StartDate.DayOfWeek - 1;
			// Ceiling counts a partial day as a whole day, so any time-of-day difference still
			// widens the range.
			var totalDays = Math.Ceiling(inputData.EndDate.Subtract(inputData.StartDate).TotalDays);
			// Case input date lies withing the same week: draw one page (if there is any data for that page)
			if (totalDays + startDayOfWeek <= 7)
			{
				var startOfWeek = PageLayoutUtils.GetStartOfFirstWeek(inputData.StartDate);
				var endOfWeek = PageLayoutUtils.GetEndOfLastWeek(inputData.EndDate);
				NextWeeklyOverviewStartPageNumber(inputData, startOfWeek, endOfWeek, nextWeeklyOverviewStartPageNumber, ret);
			}
			else
			{
				// A span starting on a Monday with totalDays 14 gives complexDays 2: week 0 is
				// handled here, the middle loop does not run, and week 1 ends at the end of the
				// last week of EndDate.
				var complexDays = (int)Math.Ceiling(totalDays / 7);
				// If the start day is not Monday it means the first week only contains a few days from the previous week.
				if (inputData.StartDate.DayOfWeek != DayOfWeek.Monday)
				{
					complexDays++;
				}

				var startOfWeek = PageLayoutUtils.GetStartOfFirstWeek(inputData.StartDate);
				DateTime endOfWeek = PageLayoutUtils.GetEndOfWeek(inputData.StartDate, 0, startDayOfWeek);

				// The returned page number feeds the next week, so weeks must be processed in date
				// order for the page spans to stay contiguous.
				nextWeeklyOverviewStartPageNumber = NextWeeklyOverviewStartPageNumber(inputData, startOfWeek, endOfWeek, nextWeeklyOverviewStartPageNumber, ret);

				for (int currentStep = 1; currentStep < complexDays - 1; currentStep++)
				{
					startOfWeek = PageLayoutUtils.GetStartOfWeek(inputData.StartDate, currentStep, startDayOfWeek);
					endOfWeek = PageLayoutUtils.GetEndOfWeek(inputData.StartDate, currentStep, startDayOfWeek);
					nextWeeklyOverviewStartPageNumber = NextWeeklyOverviewStartPageNumber(inputData, startOfWeek, endOfWeek, nextWeeklyOverviewStartPageNumber, ret);
				}

				// The last week runs to the end of the week that contains EndDate, not to a fixed
				// seven-day step.
				startOfWeek = PageLayoutUtils.GetStartOfWeek(inputData.StartDate, complexDays - 1, startDayOfWeek);
				endOfWeek = PageLayoutUtils.GetEndOfLastWeek(inputData.EndDate);
				NextWeeklyOverviewStartPageNumber(inputData, startOfWeek, endOfWeek, nextWeeklyOverviewStartPageNumber, ret);
			}

			return ret;
		}

		/// <summary>
		/// Lays out one week's timeline charts starting at the given page. If anything was placed,
		/// it records the week and returns the page after its last one; otherwise it returns the
		/// input page number unchanged.
		/// </summary>
		private int NextWeeklyOverviewStartPageNumber(IReportInputData inputData, DateTime startOfWeek, DateTime endOfWeek, int nextWeeklyOverviewStartPageNumber, List<MyLifePdfReportWeeklyOverview> weeklyOverviews)
		{

			var chartDataList = diagramDataService.GetChartDataTimeLines(inputData, startOfWeek, endOfWeek);
			var layoutedElements = GetLayoutedTimeLineCharts(nextWeeklyOverviewStartPageNumber, chartDataList);

			if (layoutedElements.Any())
			{
				var maxPageNumber = layoutedElements.Max(elem => elem.PageNumber);
				weeklyOverviews.Add(new MyLifePdfReportWeeklyOverview { StartTime = startOfWeek, EndTime = endOfWeek, StartPageNumber = nextWeeklyOverviewStartPageNumber, EndPageNumber = maxPageNumber, TimeLineCharts = layoutedElements });
				nextWeeklyOverviewStartPageNumber = maxPageNumber + 1;
			}

			return nextWeeklyOverviewStartPageNumber;
		}

		/// <summary>
		/// Flows timeline entries top to bottom across pages. Each entry occupies the spacing plus
		/// the grid, notes and markers heights that it draws. When an entry does not fit in the
		/// space left, a new page starts below the week heading.
		/// </summary>
		private IEnumerable<MyLifePdfReportTimeLineChart> GetLayoutedTimeLineCharts(int startPageNumber, IEnumerable<IChartDataTimeLine> chartDataList)
		{
			foreach (var chartData in chartDataList)
			{
				// This mutates each chart's printable values, notes and markers; the height
				// calculations and the splitting below depend on these results.
				DetermineAndGroupPrintableValues(chartData, pageElementFactory.ResourceService);
			}

			// Free height between the bottom of the week heading and the footer, which is the
			// space on each fresh page after a break.
			var maxYFirstPage = pageLayout.PageFooter.Y - (pageLayout.WeeklyOverviewSectionHeading.Y + pageLayout.WeeklyOverviewSectionHeading.Height);
			// Y coordinate where the first entry starts on a page reached by a page break.
			var maxYOtherPages = pageLayout.WeeklyOverviewSectionHeading.Y + pageLayout.WeeklyOverviewSectionHeading.Height + pageLayout.SpaceBetweenTimeLineCharts;

			var newChartDataList = chartDataList.ToList();

			InsertExtraPageBreakChartData(newChartDataList, maxYOtherPages, maxYFirstPage);

			// yFirstPage holds the remaining free height on the current page, and yOtherPages
			// holds the Y where the next entry is placed; both are updated after each entry.
			var yFirstPage = pageLayout.PageFooter.Y - pageLayout.TimeLineChart.Y;
			var yOtherPages = pageLayout.TimeLineChart.Y;

			var currentPageNumber = startPageNumber;
			var ret = new List<MyLifePdfReportTimeLineChart>();
			foreach (var chartData in newChartDataList)
			{
				var areaHeight = pageLayout.SpaceBetweenTimeLineCharts;
				if (chartData.DrawGrid) areaHeight += pageLayout.TimeLineChart.Height;
				if (chartData.DrawNotesArea) areaHeight += GetNoteAreaHeight(chartData.Notes);
				if (chartData.DrawMarkerArea) areaHeight += GetMarkerAreaHeight(chartData.MarkersToBePrinted);

				// If even the first entry does not fit, the page number advances before anything
				// is placed, so the week's first page then carries only its heading and small
				// overview.
				if (areaHeight > yFirstPage)
				{
					// Page break
					yFirstPage = maxYFirstPage;
					yOtherPages = maxYOtherPages;
					currentPageNumber++;
				}

				// Create Diagram
				ret.Add(new MyLifePdfReportTimeLineChart
				{
					Data = chartData,
					PageNumber = currentPageNumber,
					Layout = new PageLayoutElement
					{
						Height = areaHeight,
						Width = pageLayout.TimeLineChart.Width,
						X = pageLayout.TimeLineChart.X,
						Y = yOtherPages
					}
				});

				yFirstPage -= areaHeight;
				yOtherPages += areaHeight;
			}

			return ret;
		}

		/// <summary>
		/// Splits entries whose notes or markers cannot fit on one fresh page into continuation
		/// entries inserted right after them. Both passes walk backwards, so inserting at index + 1
		/// leaves the indices still to be visited unchanged. The marker pass runs second, so it
		/// also checks the marker-carrying continuations created by the notes pass.
		/// </summary>
		private void InsertExtraPageBreakChartData(List<IChartDataTimeLine> chartDataList, int timeLineStartPosition,
			int maxAvailableFreePageSpace)
		{
			for (var index = chartDataList.Count() - 1; index >= 0; index--)
			{
				var chartData = chartDataList[index];
				if (chartData.Notes != null && chartData.Notes.Any())
				{
					var noteRowHeight = pageLayout.TimeLineChartNote.Height;
					var noteSpaceHeight = chartData.Notes.Count() * noteRowHeight;

					// The grid height is counted here whatever DrawGrid holds, so the check
					// assumes the entry still draws its chart.
					if (pageLayout.TimeLineChart.Height + noteSpaceHeight > maxAvailableFreePageSpace)
					{
						// Split the notes at page break
						var splitNotes = GetNoteLinesPerPage(chartData, noteRowHeight, maxAvailableFreePageSpace);

						// The copy is taken before Clear, so the markers survive and move to the
						// last note continuation, which keeps them below all of the note lines.
						var markers = new Dictionary<String, ISet<MyLifeImageData>>(chartData.MarkersToBePrinted);

						chartData.Notes = splitNotes[0];

						chartData.MarkersToBePrinted.Clear();
						chartData.DrawMarkerArea = false;

						//Add additional objects to the list for notes
						var newObjects = new List<IChartDataTimeLine>();
						// Continuation entries draw only notes, without a grid, and they share the
						// original's configuration and patient.
						for (var i = 1; i < splitNotes.Count; i++)
						{
							var newChartData = new ChartDataTimeLine
							{
								Configuration = chartData.Configuration,
								Patient = chartData.Patient,
								Notes = splitNotes[i],
								NotesToBePrinted = new Dictionary<int, string>(),
								MarkersToBePrinted = new Dictionary<String, ISet<MyLifeImageData>>(),
								DrawGrid = false,
								DrawNotesArea = true,
								DrawMarkerArea = false
							};

							// Add markers if it is the last set
							if (i == splitNotes.Count - 1)
							{
								newChartData.MarkersToBePrinted = markers;
								newChartData.DrawMarkerArea = true;
							}

							newObjects.Add(newChartData);
						}

						chartDataList.InsertRange(index + 1, newObjects);
					}
				}
			}

			// Only entries that actually draw a marker area are checked; heights count just the
			// parts each entry draws.
			for (var index = chartDataList.Count() - 1; index >= 0; index--)
			{
				var chartData = chartDataList[index];
				if (chartData.MarkersToBePrinted != null && chartData.MarkersToBePrinted.Any() && chartData.DrawMarkerArea)
				{
					var chartHeight = 0;
					if (chartData.DrawGrid) chartHeight = pageLayout.TimeLineChart.Height;

					var notesHeight = 0;
					if (chartData.DrawNotesArea)
					{
						// NotesArea
						var noteRowHeight = pageLayout.TimeLineChartNote.Height;
						notesHeight = chartData.Notes.Count() * noteRowHeight;
					}

					var markersRowHeight = pageLayout.TimeLineChartMarker.Height;
					var maxMarkerCountPerRow = GetMaxSpaceBlocksPerLine(chartData.MarkersToBePrinted);
					var numberOfMarkerLines = GetNumberOfMarkerLines(chartData.MarkersToBePrinted, maxMarkerCountPerRow);
					var markerSpaceHeight = numberOfMarkerLines * markersRowHeight;

					if (chartHeight + notesHeight + markerSpaceHeight > maxAvailableFreePageSpace)
					{
						// Split the Markers at page break
						var stackHeight = chartHeight + notesHeight;

						// The offset places the first marker chunk below the chart and notes that
						// share its page.
						var splitMarkers = GetMarkerDictionariesPerPage(chartData, timeLineStartPosition, stackHeight, maxAvailableFreePageSpace);

						chartData.MarkersToBePrinted = splitMarkers[0];
						// If no marker fits beside the chart and notes, the original entry stops
						// drawing a marker area, and all markers move to continuations.
						if (!chartData.MarkersToBePrinted.Any()) chartData.DrawMarkerArea = false;

						//Add additional objects to the list for markers
						var newObjects = new List<IChartDataTimeLine>();
						for (var i = 1; i < splitMarkers.Count; i++)
						{
							var newChartData = new ChartDataTimeLine
							{
								Configuration = chartData.Configuration,
								Patient = chartData.Patient,
								Notes = new List<string>(),
								NotesToBePrinted = new Dictionary<int, string>(),
								MarkersToBePrinted = splitMarkers[i],
								DrawGrid = false,
								DrawNotesArea = false,
								DrawMarkerArea = true
							};

							newObjects.Add(newChartData);
						}

						chartDataList.InsertRange(index + 1, newObjects);
					}
				}
			}
		}

		/// <summary>
		/// Splits wrapped note lines into page-sized chunks. The first chunk shares its page with
		/// the chart grid, and later chunks use the full free height. Example: rows of 10, grid
		/// 100, 30 lines, free space 250. mustRemove is 150, so 15 rows are removed and 14 lines
		/// are taken (height 240). The remaining 16 lines need 160, which fits, so the result is
		/// chunks of 14 and 16.
		/// </summary>
		private List<List<String>> GetNoteLinesPerPage(IChartDataTimeLine chartData, int noteRowHeight, int maxAvailableFreePageSpace)
		{
			var noteSpaceHeight = chartData.Notes.Count() * noteRowHeight;
			var mustRemove = pageLayout.TimeLineChart.Height + noteSpaceHeight - maxAvailableFreePageSpace;

			var ret = new List<List<String>>();
			var remainingNotes = chartData.Notes;
			while (mustRemove > 0)
			{
				// Integer division truncates, which is why one extra row is taken away below.
				var numberOfRowsToRemove = mustRemove / noteRowHeight;

				// Last one is the one that goes beyond the line so we take one less away than necessary
				var numberToTake = remainingNotes.Count() - numberOfRowsToRemove - 1;
				ret.Add(remainingNotes.Take(numberToTake).ToList());

				remainingNotes = remainingNotes.Skip(numberToTake);

				noteSpaceHeight = remainingNotes.Count() * noteRowHeight;
				// After the first chunk, the grid height is no longer added, because continuations
				// draw no grid.
				mustRemove = noteSpaceHeight - maxAvailableFreePageSpace;
			}
			ret.Add(remainingNotes.ToList());
			return ret;
		}

		/// <summary>
		/// Splits a marker dictionary into page-sized dictionaries. The first chunk starts below
		/// the chart and notes, and later chunks start at the top of a fresh page. The loop ends
		/// once the leftover markers fit within the free page height.
		/// </summary>
		private List<Dictionary<string, ISet<MyLifeImageData>>> GetMarkerDictionariesPerPage(IChartDataTimeLine chartData, int timeLineStartPosition, int offsetHeight, int maxAvailableFreePageSpace)
		{
			var markerSpaceHeight = GetMarkerAreaHeight(chartData.MarkersToBePrinted);

			var mustRemove = offsetHeight + markerSpaceHeight - maxAvailableFreePageSpace;
			var markerStartY = timeLineStartPosition + offsetHeight;
			var pageFooterY = pageLayout.PageFooter.Y;

			var ret = new List<Dictionary<String, ISet<MyLifeImageData>>>();
			var remainingMarkers = chartData.MarkersToBePrinted;

			while (mustRemove > 0)
			{
				var maxSpaceBlocksPerLine = GetMaxSpaceBlocksPerLine(remainingMarkers);

				// The same constant 2 is passed as in GetNumberOfMarkerLines, so fitting and line
				// counting use matching parameters.
				var calculatedElements = PageLayoutUtils.GetMarkersFittingInArea(remainingMarkers, markerStartY, pageFooterY, maxSpaceBlocksPerLine, 2);

				ret.Add(calculatedElements.FittingMarkers);
				remainingMarkers = calculatedElements.LeftOverMarkers;

				markerSpaceHeight = GetMarkerAreaHeight(remainingMarkers);

				mustRemove = markerSpaceHeight - maxAvailableFreePageSpace;
				markerStartY = timeLineStartPosition;
			}
			ret.Add(remainingMarkers);
			return ret;
		}

		/// <summary>
		/// Builds the note text from the indexed notes and wraps it to the note area width using
		/// the timeline note font.
		/// </summary>
		private IEnumerable<string> GetNoteLines(IChartDataTimeLine chartData)
		{
			using (var noteFontPaint = pageElementFactory.ResourceService.GetFont(MyLifeFont.TimeLineNote))
			{
				var maxWidth = pageLayout.TimeLineChartNote.Width;
				var noteText = PageLayoutUtils.BuildNoteText(chartData.NotesToBePrinted);
				var wrappedText = PageLayoutUtils.WrapText(noteText, maxWidth, noteFontPaint);
				return wrappedText;
			}
		}

		/// <summary>
		/// Each wrapped note line takes one note row height, so an empty sequence gives 0.
		/// </summary>
		private int GetNoteAreaHeight(IEnumerable<String> notes)
		{
			var noteRowHeight = pageLayout.TimeLineChartNote.Height;
			return notes.Count() * noteRowHeight;
		}

		/// <summary>
		/// The usable width runs from the chart's left edge, shifted by the marker rectangle's left
		/// offset, to the chart's right edge.
		/// </summary>
		private int GetMaxSpaceBlocksPerLine(Dictionary<String, ISet<MyLifeImageData>> markers)
		{
			var areaRect = pageLayout.TimeLineChart.AsSkRect();
			var markerRect = pageLayout.TimeLineChartMarker.AsSkRect();
			return PageLayoutUtils.CalculateMaxSpaceBlocksPerLine(areaRect.Left + markerRect.Left, areaRect.Right, markers);
		}

		private int GetNumberOfMarkerLines(Dictionary<String, ISet<MyLifeImageData>> markers, int maxSpaceBlocksPerLine)
		{
			return PageLayoutUtils.CalculateMarkerLinesCount(markers, maxSpaceBlocksPerLine, 2d);
		}

		/// <summary>
		/// Height is the number of marker lines times the marker row height, truncated to an int.
		/// </summary>
		private int GetMarkerAreaHeight(Dictionary<String, ISet<MyLifeImageData>> markers)
		{
			var markerRowHeight = pageLayout.TimeLineChartMarker.AsSkRect();
			var maxMarkerCountPerRow = GetMaxSpaceBlocksPerLine(markers);
			return (int)(GetNumberOfMarkerLines(markers, maxMarkerCountPerRow) * markerRowHeight.Height);
		}

		/// <summary>
		/// Builds the printable values for each data category and numbers their notes in one
		/// running sequence: BG, carbs, bolus, pen or pump basal, then exercise. After each
		/// category, index moves past the highest note index used, so keys stay unique;
		/// Dictionary.Add would throw on a duplicate. Pen basal is used only for pen therapy and
		/// pump basal only for pump therapy. The resource service must be the concrete
		/// ResourceService because of the cast below.
		/// </summary>
		private void DetermineAndGroupPrintableValues(IChartDataTimeLine chartData, IResourceService resourceService)
		{
			var index = 1;
			var averageCount = 1;
			var notesToBePrinted = new Dictionary<int, string>();
			var markersToBePrinted = new Dictionary<String, ISet<MyLifeImageData>>();

			var culture = new CultureInfo(chartData.Configuration.LanguageCode);

			if (chartData.BgValues.Any())
			{
				chartData.PrintableBgValues = TimeLineValueDrawerBg.DetermineAndGroupPrintBgValues(
					chartData.BgValues,
					TimeLineValueDrawer.PrintBg(culture, chartData.Configuration.BgUnit),
					index, averageCount, (ResourceService)resourceService);
				// Assigned directly because BG is the first category; later categories use
				// Math.Max so that the index never moves backwards.
				if (chartData.PrintableBgValues.Values.Any()) index = chartData.PrintableBgValues.Values.Values.Max(val => (int)val.NotesIndex) + 1;
				AddNotesAndMarkersWithIndexToDictionary(chartData.PrintableBgValues.Values, notesToBePrinted, markersToBePrinted);
			}

			if (chartData.Carbs.Any())
			{
				chartData.PrintableCarbValues = TimeLineValueDrawerGeneral.DetermineAndGroupPrintValues<CarbValue, Int32>(
					chartData.Carbs,
					index,
					val => val.Note,
					0);
				if (chartData.PrintableCarbValues.Values.Any()) index = Math.Max(chartData.PrintableCarbValues.Values.Values.Max(val => (int)val.NotesIndex) + 1, index);
				AddNotesAndMarkersWithIndexToDictionary(chartData.PrintableCarbValues.Values, notesToBePrinted, markersToBePrinted);
			}

			if (chartData.Bolus.Any())
			{
				chartData.PrintableBolusValues = TimeLineValueDrawerGeneral.DetermineAndGroupPrintValues<BolusValue, decimal>(
					chartData.Bolus,
					index,
					BolusNoteExtractor(culture),
					1);
				if (chartData.PrintableBolusValues.Values.Any()) index = Math.Max(chartData.PrintableBolusValues.Values.Values.Max(val => (int)val.NotesIndex) + 1, index);
				AddNotesAndMarkersWithIndexToDictionary(chartData.PrintableBolusValues.Values, notesToBePrinted, markersToBePrinted);
			}

			if (chartData.PenBasalValues.Any() && chartData.Patient.TherapyType == TherapyType.Pen)
			{
				chartData.PrintablePenBasalValues = TimeLineValueDrawerGeneral.DetermineAndGroupPrintValues<BasalValue, decimal>(
					chartData.PenBasalValues,
					index,
					val => val.Note,
					1);
				if (chartData.PrintablePenBasalValues.Values.Any()) index = Math.Max(chartData.PrintablePenBasalValues.Values.Values.Max(val => (int)val.NotesIndex) + 1, index);
				AddNotesAndMarkersWithIndexToDictionary(chartData.PrintablePenBasalValues.Values, notesToBePrinted, markersToBePrinted);
			}

			if (chartData.Basal.Any() && chartData.Patient.TherapyType == TherapyType.Pump)
			{
				chartData.PrintablePumpBasalValues = TimeLineValueDrawerGeneral.DetermineMedicalPrintValues<BasalrateValue, decimal?>(
					chartData.Basal,
					index,
					2);
				if (chartData.PrintablePumpBasalValues.Values.Any()) index = Math.Max(chartData.PrintablePumpBasalValues.Values.Values.Max(val => val.NotesIndex) + 1, index);
				AddNotesAndMarkersWithIndexToDictionary(chartData.PrintablePumpBasalValues.Values, notesToBePrinted, markersToBePrinted);
			}

			if (chartData.Exercise.Any())
			{
				chartData.PrintableExerciseValues = TimeLineValueDrawerGeneral.DetermineAndGroupPrintValues<ExerciseDurationValue, Int32>(
					chartData.Exercise,
					index,
					val => val.Note,
					0);
				// Exercise is last, so the index is not advanced after it.
				AddNotesAndMarkersWithIndexToDictionary(chartData.PrintableExerciseValues.Values, notesToBePrinted, markersToBePrinted);
			}

			chartData.NotesToBePrinted = notesToBePrinted;
			chartData.MarkersToBePrinted = markersToBePrinted;
			// Notes is set from the wrapped text after NotesToBePrinted is assigned, because
			// GetNoteLines reads that dictionary.
			chartData.Notes = GetNoteLines(chartData);
		}

		/// <summary>
		/// A bolus without an extended part shows only its note. An extended bolus shows
		/// "&lt;immediate&gt; + &lt;extended&gt; (&lt;duration&gt;)", followed by "; " and the note
		/// when there is one.
		/// </summary>
		private static Func<BolusValue, String> BolusNoteExtractor(CultureInfo culture)
		{
			return val => val.ExtendValue == decimal.Zero
				? val.Note
				: $"{TimeLineValueDrawer.PrintBolusOrBasal(culture)(val.Immediate)} + " +
				  $"{TimeLineValueDrawer.PrintBolusOrBasal(culture)(val.ExtendValue)} ({TimeLineValueDrawer.PrintDuration((decimal)val.DurationMin)})" +
				  (string.IsNullOrEmpty(val.Note) ? "" : "; " + val.Note);
		}

		/// <summary>
		/// Collects notes keyed by NotesIndex, and markers keyed by MarkerIndex. For averaged
		/// values, each marker gets a letter suffix counting up from 'A' (i + 65), so three markers
		/// at index 4 become "4A", "4B" and "4C". Entries with MarkerIndex 0 or no markers are
		/// skipped.
		/// </summary>
		private void AddNotesAndMarkersWithIndexToDictionary<T>(Dictionary<int, PrintableValue<T>> printableValues, Dictionary<int, string> notesToBePrinted, Dictionary<String, ISet<MyLifeImageData>> markersToBePrinted)
		{
			foreach (var val in printableValues.Values)
			{
				if (!string.IsNullOrEmpty(val.Note))
				{
					notesToBePrinted.Add(val.NotesIndex, val.Note);
				}

				if (val.Markers.Count > 0 && val.MarkerIndex > 0)
				{
					for (var i = 0; i < val.Markers.Count; i++)
					{
						markersToBePrinted.Add((val.MarkerIndex) + (val.IsAverage ? Convert.ToChar(i + 65).ToString() : ""), val.Markers[i]);
					}
				}
			}
		}

		/// <summary>
		/// The drawing helpers below each pass the matching page layout rectangle to the page
		/// element factory, so element positions change only through the layout.
		/// </summary>
		private void CreateFooter(SKCanvas pageCanvas, int currentPageNumber, int totalPageNumber, CultureInfo ci, eCountryRestrictedURL peCountryRestrictedURL)
		{
			pageElementFactory.CreatePageFooter(pageCanvas, pageLayout.PageFooter.AsSkRect(), currentPageNumber, totalPageNumber, ci, peCountryRestrictedURL);
		}

		private void CreateInsulinTable(SKCanvas pageCanvas, IChartDataInsulin chartData)
		{
			pageElementFactory.CreateInsulinTable(pageCanvas, pageLayout.InsulinTable.AsSkRect(), chartData);
		}

		private void CreateInsulinDonutChart(SKCanvas pageCanvas, IChartDataInsulin chartData)
		{
			pageElementFactory.CreateInsulinDonutChart(pageCanvas, pageLayout.InsulinDonutChart.AsSkRect(), chartData);
		}

		private void CreateInsulinSectionHeading(SKCanvas pageCanvas)
		{
			pageElementFactory.CreateInsulinSectionHeading(pageCanvas, pageLayout.InsulinSectionHeading.AsSkRect());
		}

		private void CreateBgScatterGraph(SKCanvas pageCanvas, IChartDataBg chartData)
		{
			pageElementFactory.CreateBgScatterGraph(pageCanvas, pageLayout.BgScatterGraph.AsSkRect(), chartData);
		}

		private void CreateBgTable(SKCanvas pageCanvas, IChartDataBg chartData)
		{
			pageElementFactory.CreateBgTable(pageCanvas, pageLayout.BgTable.AsSkRect(), chartData);
		}

		private void CreateBgDonutChart(SKCanvas pageCanvas, IChartDataBg chartData)
		{
			pageElementFactory.CreateBgDonutChart(pageCanvas, pageLayout.BgDonutChart.AsSkRect(), chartData);
		}

		private void CreateHeader(SKCanvas pageCanvas)
		{
			pageElementFactory.CreatePageHeader(pageCanvas, pageLayout.PageHeader.AsSkRect());
		}

		private void CreateBgSectionHeading(SKCanvas pageCanvas, String patientName, DateTime startTime, DateTime endTime, CultureInfo ci)
		{
			pageElementFactory.CreateBgSectionHeading(pageCanvas, pageLayout.BgSectionHeading.AsSkRect(), patientName, startTime, endTime, ci);
		}

		private void CreateWeeklyOverviewSectionHeading(SKCanvas pageCanvas, String patientName, DateTime startTime, DateTime endTime, CultureInfo ci)
		{
			pageElementFactory.CreateWeeklyOverviewSectionHeading(pageCanvas, pageLayout.WeeklyOverviewSectionHeading.AsSkRect(), patientName, startTime, endTime, ci);
		}

		private void CreateBgTableSmall(SKCanvas pageCanvas, IChartDataBg chartData)
		{
			pageElementFactory.CreateBgTableSmall(pageCanvas, pageLayout.BgTableSmall.AsSkRect(), chartData);
		}

		private void CreateBgDonutChartSmall(SKCanvas pageCanvas, IChartDataBg chartData)
		{
			pageElementFactory.CreateBgDonutChartSmall(pageCanvas, pageLayout.BgDonutChartSmall.AsSkRect(), chartData);
		}

		private void CreateInsulinTableSmall(SKCanvas pageCanvas, IChartDataInsulin chartData)
		{
			pageElementFactory.CreateInsulinTableSmall(pageCanvas, pageLayout.InsulinTableSmall.AsSkRect(), chartData);
		}

		private void CreateInsulinDonutChartSmall(SKCanvas pageCanvas, IChartDataInsulin chartData)
		{
			pageElementFactory.CreateInsulinDonutChartSmall(pageCanvas, pageLayout.InsulinDonutChartSmall.AsSkRect(), chartData);
		}

		/// <summary>
		/// The chart rectangle comes from the computed layout, while the note rectangle is the
		/// fixed one from the page layout.
		/// </summary>
		private void CreateTimeLineChart(SKCanvas pageCanvas, IPageLayoutElement pageLayoutElement, IChartDataTimeLine chartData)
		{
			pageElementFactory.CreateTimeLineChart(pageCanvas, pageLayoutElement.AsSkRect(), pageLayout.TimeLineChartNote.AsSkRect(), chartData);
		}
	}
}
