/*
 * Setup screen view model with no fields, commands or logic of its own; everything it exposes
 * comes from cViewModelBase.
 */
using Valrolin.mylife.Apps.Services.UIService;

using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSetupViewModel : cViewModelBase
    {
        #region Fields

        #endregion Fields


        #region Initialization
        public cSetupViewModel()
            : base()
        { }
        #endregion


        #region Methods
        #endregion
    }
}
