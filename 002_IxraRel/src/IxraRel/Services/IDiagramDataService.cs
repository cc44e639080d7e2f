/*
 * Turns report input into chart data for blood glucose, insulin and timeline charts, and exposes a
 * calculation service.
 */
using System;
using System.Collections.Generic;
using IxraRel.CommonDataModel;

namespace IxraRel.Services {
    public interface IDiagramDataService {
        ICalculationService CalculationService { get; }
        IChartDataBg GetChartDataBg(IReportInputData reportInputData, DateTime from, DateTime to);
        IChartDataInsulin GetChartDataInsulin(IReportInputData reportInputData, DateTime from, DateTime to);
        IChartDataTimeLine GetChartDataTimeLine(IReportInputData reportInputData, DateTime date);
        /// <summary>
        /// The plural form covers a from–to range, while the singular one takes a single date.
        /// </summary>
        IEnumerable<IChartDataTimeLine> GetChartDataTimeLines(IReportInputData reportInputData, DateTime from, DateTime to);

    }
}
