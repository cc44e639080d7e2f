/*
 * Draws each visual block of a report page onto a SkiaSharp canvas, with each method filling the
 * rectangle it is passed. The methods fall into page chrome (header and footer), a blood glucose
 * section, an insulin section, and a weekly overview built from timeline charts. Chart methods
 * take precomputed chart data objects, not raw readings, so all calculation happens before
 * drawing.
 */
using IxraRel.Services;
using SkiaSharp;
using System;
using System.Globalization;
using IxraRel.CommonDataModel;

namespace IxraRel {
    public interface IPageElementFactory {
        ResourceService ResourceService { get; }

        /// <summary>
        /// Receives the current and total page numbers, a culture, and the country URL selection
        /// carried by the report input.
        /// </summary>
        void CreatePageFooter(SKCanvas canvas, SKRect rect, int currentPageNumber, int totalPageNumer, CultureInfo ci, IxraRel.CommonDataModel.eCountryRestrictedURL peCountryRestrictedURL);
        void CreatePageHeader(SKCanvas canvas, SKRect rect);

        /// <summary>
        /// Section headings take the patient name, the covered start and end dates, and a culture
        /// for those dates.
        /// </summary>
        void CreateBgSectionHeading(SKCanvas canvas, SKRect rect, string patientName, DateTime starTime, DateTime endTime, CultureInfo ci);
        void CreateBgDonutChart(SKCanvas canvas, SKRect rect, IChartDataBg chartData);
        /// <summary>
        /// Small variants have the same chart data type and signature as their full-size
        /// counterparts.
        /// </summary>
        void CreateBgDonutChartSmall(SKCanvas canvas, SKRect rect, IChartDataBg chartData);
        void CreateBgTable(SKCanvas canvas, SKRect rect, IChartDataBg chartData);
        void CreateBgTableSmall(SKCanvas canvas, SKRect rect, IChartDataBg chartData);
        void CreateBgScatterGraph(SKCanvas canvas, SKRect rect, IChartDataBg chartData);

        void CreateInsulinSectionHeading(SKCanvas canvas, SKRect rect);
        void CreateInsulinDonutChart(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData);
        void CreateInsulinDonutChartSmall(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData);
        void CreateInsulinTable(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData);
        void CreateInsulinTableSmall(SKCanvas canvas, SKRect rect, IChartDataInsulin chartData);

        void CreateWeeklyOverviewSectionHeading(SKCanvas canvas, SKRect rect, string patientName, DateTime starTime, DateTime endTime, CultureInfo ci);
        /// <summary>
        /// Takes a separate rectangle for the notes area in addition to the chart area, with chart
        /// data for a single Date.
        /// </summary>
        void CreateTimeLineChart(SKCanvas canvas, SKRect rect, SKRect noteRect, IChartDataTimeLine chartData);
    }
}
