/*
 * Builds the dashboard by resolving a bolus calculator and a last-value view model from the
 * MvvmCross container and exposing both.
 */
using MvvmCross.Platform;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{

    public class cDashBoardViewModel : cViewModelBase
    {
         public cBolusCalculatorViewModel BolusCalculator { get; private set; }
        public cLastValueViewModel LastValue { get; private set; }

        public cDashBoardViewModel()
        {
            // Both child types must be registered with the container before a dashboard is
            // constructed.
            BolusCalculator = Mvx.Resolve<cBolusCalculatorViewModel>();
            LastValue = Mvx.Resolve<cLastValueViewModel>();
        }
    }


}
