/*
 * Declares shared report and statistic time-frame lists, a settable selected time frame and a
 * re-initialization call.
 */
using System.Collections.Generic;
using Valrolin.mylife.Apps.UI.Core.Model;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iSharedDataService
    {
        List<cTimeFrame> ReportTimeFrameItems { get; }

        List<cTimeFrame> StatisticTimeFrameItems { get; }

        cTimeFrame SelectedTimeFrame  { get; set; }

        void ReInitialization();
    }
}
