using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// View model for the PDF report detail view.
    /// </summary>
    /// <seealso cref="Valrolin.mylife.Apps.UI.Core.ViewModels.cViewModelBase" />
    public class cPDFReportDetailViewModel
        : cViewModelBase
    {
        /// <summary>
        /// The mo toolbar back command
        /// </summary>
        private MvxCommand moToolbarBackCommand;

        public string ToolbarTitle => "";

        public string PDFName { get; set; }

        /// <summary>
        /// Built on first read and reused after, so every binding to the back button shares one
        /// command that calls Close.
        /// </summary>
        public MvxCommand ToolbarBackCommand => moToolbarBackCommand ??= new MvxCommand(Close);

        /// <summary>
        /// PDFName stays null until this runs, and the parameter is stored as given.
        /// </summary>
        public void Init(string poParameter) 
        {
            this.PDFName = poParameter;
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            base.Close(this);
        }
    }
}
