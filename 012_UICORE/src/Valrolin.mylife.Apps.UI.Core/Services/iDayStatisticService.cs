/*
 * Declares per-day glucose statistics: hypo, hyper, upper and lower target and maximum values,
 * plus within, below and above target model lists. It also declares an awaitable calculation that
 * takes settings and a selected time frame.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iDayStatisticService
    {
        decimal GlucoseHypo { get; }

        decimal GlucoseHyper { get; }

        decimal GlucoseTargetUpper { get; }

        decimal GlucoseTargetLower { get; }

        decimal GlucoseMaxValue { get; }

        List<cDayStatisticModel> WithinTarget { get; }

        List<cDayStatisticModel> BelowTarget { get; }

        List<cDayStatisticModel> AboveTarget { get; }

        Task CalculateStatistics(cSettings Settings, cTimeFrame SelectedTimeFrame);
    }
}
