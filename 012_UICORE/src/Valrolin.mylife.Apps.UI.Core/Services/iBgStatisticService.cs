/*
 * Declares BG statistic results, namely a model list, a total reading and the above, within and
 * below percentages, alongside an awaitable calculation over settings and a selected time frame.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iBgStatisticService
    {
        List<cStatisticModel> BGStatistic { get; }

        decimal TotalReading { get; }

        decimal AbovePercent { get; }

        decimal WithinPercent { get; }

        decimal BelowPercent { get; }

        Task CalculateStatistics(cSettings Settings, cTimeFrame SelectedTimeFrame);
    }
}
