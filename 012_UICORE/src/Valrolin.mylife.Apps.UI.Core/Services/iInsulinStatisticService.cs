/*
 * Declares insulin statistic results, namely a model list and the total, bolus and basal
 * percentages, together with an awaitable calculation over settings and a selected time frame.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iInsulinStatisticService
    {
        List<cStatisticModel> InsulinStatistic { get; }

        decimal TotalPercent { get; }

        decimal BolusPercent { get; }

        decimal BasalPercent { get; }

        Task CalculateStatistics(cSettings Settings, cTimeFrame SelectedTimeFrame);
    }
}
