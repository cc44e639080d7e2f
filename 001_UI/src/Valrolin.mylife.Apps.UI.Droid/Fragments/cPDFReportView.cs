/*
 * Lets the user export a PDF report and pick a custom date range for it. When the view is created,
 * the view model's DisplayPopup callback is pointed at a date-range dialog and the export button
 * gets a click handler. Export loads the report data from the view model, then on a worker thread
 * deletes old .pdf files in the export folder and renders the new report. After that it navigates
 * to the detail view. Any failure shows a localized warning, and the button is re-enabled in every
 * case.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Views;
    using global::Android.Widget;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Droid.Shared.Attributes;
    using MvvmCross.Droid.Support.V4;

    using Valrolin.mylife.Apps.Resources.AppLanguage;
    using Valrolin.mylife.Apps.UI.Core.ViewModels;
    using Valrolin.mylife.Apps.UI.Droid.Views;
    using System;
    using Valrolin.mylife.Apps.Services.UIService;
    using Valrolin.mylife.Apps.Services.UIService.Entities;
    using IxraRel;
    using IxraRel.Services;
    using System.Threading.Tasks;
    using System.IO;
    using IxraRel.CommonDataModel;
    using Valrolin.mylife.Apps.UI.Droid.Helper;
    using Mvx = MvvmCross.Platform.Mvx;

    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cPDFReportView")]
    public class cPDFReportView : BaseFragment<cPDFReportViewModel>
    {
        /// <summary>
        /// Fragment tag that lets DisplayCustomDatePicker find a dialog already shown, so it
        /// rebinds that one instead of stacking a second.
        /// </summary>
        private const string mtDateAndTimeDialogTag = "Date to date dialog";

        protected override int FragmentId => Resource.Layout.fragment_pdfreport;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // The view model opens the date dialog by invoking DisplayPopup, which lands in
            // DisplayCustomDatePicker below.
            this.ViewModel.DisplayPopup = DisplayCustomDatePicker;
            this.View.FindViewById<Button>(Resource.Id.btn_export).Click += this.ExportReportClicked;
        }

        /// <summary>
        /// An async void event handler: every exception is caught inside, because nothing can await
        /// it.
        /// </summary>
        private async void ExportReportClicked(object sender, EventArgs e)
        {
            var loExportButton = this.View.FindViewById<Button>(Resource.Id.btn_export);
            var loDialogService = Mvx.Resolve<iUIDialogService>();

            // The waiting dialog is disposed when the using block exits, which comes after the
            // finally block has re-enabled the button.
            using (loDialogService.PDFExportWaitingDialog())
            {
                try
                {
                    var local = cConstants.PDF_EXPORT_FOLDER_PATH;
                    // Disabled before the first await, so a second tap cannot start a parallel
                    // export.
                    loExportButton.Enabled = false;

                    //Creating the Report object
                    IReportInputData loReport = await ViewModel.GetReportData();

                    //Path
                    string path = Path.Combine(local, ViewModel.PDFName);

                    // Deleting files and rendering the PDF run on the thread pool to keep the UI
                    // thread free; the report data was already fetched on the calling context.
                    await Task.Run(() =>
                         {
                             //Creating the module
                             var pageFormat = PageFormat.DIN5008A4Portrait;
                             var elementFactory = new PageElementFactory(new ResourceService());
                             var reporter = new MyLifePdfReporter(
                                 new MyLifePdfReport(new DiagramDataService(new CalculationService()), elementFactory));

                             //Delete existing pdf reports in the temporary directory
                             if (Directory.Exists(local))
                             {
                                 // Only runs when the folder exists; a missing folder means
                                 // nothing is deleted.
                                 string[] files = Directory.GetFiles(local);

                                 foreach (string file in files)
                                 {
                                     // The extension check is case-sensitive: "a.pdf" is deleted,
                                     // while "a.PDF" and non-PDF files stay.
                                     if (System.IO.Path.GetExtension(file) == ".pdf")
                                         File.Delete(file);
                                 }
                             }

                             reporter.SaveReportToFile(pageFormat, loReport, path);

                         });
                    //Go to detail page after export worked fine.
                    this.ViewModel.ShowDetailView();
                }
                catch (Exception exception)
                {
                    // Any exception from data loading, file deletion or rendering ends up here and
                    // shows a warning dialog with an OK button.
                    await loDialogService.MessageDialogAsync(
                        new cMessageDialogModel(
                            MylifeTranslation.Err_PDFReportFailed,
                            MessageDialogIcon.Warning,
                            MylifeTranslation.UI_OK));
                }
                finally
                {
                    // Runs after success and after the warning dialog alike, so the button never
                    // stays disabled.
                    loExportButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// If a dialog with the tag already exists, only its DateSelected callback and view model
        /// are rebound to this view model. Otherwise a new dialog is created, bound the same way
        /// and shown, so the callback is set before the dialog can report a date.
        /// </summary>
        private void DisplayCustomDatePicker()
        {
            cDateToDateFragment loDateAndTimeDialog =
                (cDateToDateFragment)this.FragmentManager.FindFragmentByTag(mtDateAndTimeDialogTag);

            if (loDateAndTimeDialog != null)
            {
                loDateAndTimeDialog.DateSelected = this.ViewModel.CustomDateSelected;
                loDateAndTimeDialog.ViewModel = this.ViewModel.DateToDate;
                return;
            }

            loDateAndTimeDialog = new cDateToDateFragment();
            loDateAndTimeDialog.DateSelected = this.ViewModel.CustomDateSelected;
            loDateAndTimeDialog.ViewModel = this.ViewModel.DateToDate;
            loDateAndTimeDialog.Show(this.FragmentManager, mtDateAndTimeDialogTag);
        }
    }
}
