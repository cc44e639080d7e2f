/*
 * Tutorial activity that shows the view model's tutorial pages in a ViewPager with a circle page
 * indicator, and also provides a static file logger for the tutorial and pager code. OnCreate only
 * inflates the layout and hands InitViewPager to the view model, which builds the pager when it
 * invokes that callback. Page changes are reported back to the view model. WriteLogFile appends
 * timestamped lines to a file in the public Downloads directory and shows a general error warning
 * only when no file name is given.
 */
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true, Label = "View for cTutorialViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cTutorialView", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    class cTutorialView : cBaseActivity<Core.ViewModels.cTutorialViewModel>
    {
        #region Fields

        ViewPager viewPager;
        /// <summary>
        /// Passing this name logs to a separate file without the warning that the default file
        /// triggers.
        /// </summary>
        public const string LOG_FILE_PUMP_NAME = "pump_log.txt";
        public const string LOG_FILE_NAME = "tutorial_log.txt";
        /// <summary>
        /// When false, both WriteLogFile overloads return without writing or showing anything.
        /// </summary>
        private static Boolean WRITE_LOG = true;
        /// <summary>
        /// The same array the adapter holds, so bitmaps the adapter caches are reachable here too.
        /// </summary>
        public cTutorialDataModel[] layouts;
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.tutorial);
            // The pager is built only when the view model invokes InitView, not here.
            ViewModel.InitView = InitViewPager;
        }

        #region Functions
        /// <summary>
        /// Inits the view pager.
        /// </summary>
        public void InitViewPager()
        {
            try
            {
                // ToArray takes a snapshot, so later changes to the view model's collection do not
                // reach the adapter.
                layouts = ViewModel.TutorialData.ToArray();
                viewPager = FindViewById(Resource.Id.view_pager) as ViewPager;
                ViewPagerAdapter viewPagerAdapter = new ViewPagerAdapter(layouts);
                viewPager.Adapter = viewPagerAdapter;
                // Each selected page index is passed to the view model's SetPagesAvailable.
                viewPager.PageSelected += ViewPager_PageSelected;
                ViewPagerIndicator.CirclePageIndicator indicator = FindViewById<ViewPagerIndicator.CirclePageIndicator>(Resource.Id.indicator);
                indicator.SetRadius(15);
                indicator.SetFillColor(Color.ParseColor("#C8D07A"));
                indicator.SetPageColor(Color.ParseColor("#FFFFFF"));
                indicator.SetStrokeColor(Color.ParseColor("#A9A9A9"));
                indicator.SetStrokeWidth(2);
                // The indicator is bound after the adapter is set, so it reads the page count from
                // a populated pager.
                indicator.SetViewPager(viewPager);
            }
            catch (Exception e)
            {
                WriteLogFile("InitViewPager", e);
            }
        }

        /// <summary>
        /// Handles the PageSelected event of the ViewPager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ViewPager.PageSelectedEventArgs"/> instance containing the event data.</param>
        private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            try
            {
                ViewModel.SetPagesAvailable(e.Position);
            }
            catch (Exception ex)
            {
                WriteLogFile("ViewPager_PageSelected", ex);
            }
        }

        /// <summary>
        /// Writes the log file with the message of the exception
        /// </summary>
        /// <param name="ptFunction">The function name where the exception has been thrown</param>
        /// <param name="peException">The exception itself</param>
        /// <param name="ptFileName">Filename of the log file that should be written (null if LOG_FILE_NAME should be used)</param>
        public static void WriteLogFile(string ptFunction, Exception peException, String ptFileName = null)
        {
            // The text already ends with a newline and the other overload appends one more, so
            // each exception entry is followed by an empty line.
            WriteLogFile(ptFunction, peException.Message + " StackTrace: " + peException.StackTrace + System.Environment.NewLine, ptFileName);
        }

        /// <summary>
        /// Writes the log file.
        /// </summary>
        /// <param name="ptFunction">The function name.</param>
        /// <param name="ptFileName">Name of the file.</param>
        public static void WriteLogFile(string ptFunction, string pttext, string ptFileName = null)
        {
            if( !WRITE_LOG )
            {
                return;
            }

            try
            {

                string lsPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath.ToString();

                // A null file name marks an error log: the user sees the general error warning and
                // the entry goes to tutorial_log.txt. For example, WriteLogFile("Count", e) from
                // the pager adapter shows the warning and appends to that file.
                if( ptFileName == null )
                {
                    var loMessageService = new Services.cDroidDialogService();
                    loMessageService.ShowWarningMessage(MylifeTranslation.Msg_GeneralErrorOccured);

                    ptFileName = LOG_FILE_NAME;
                }

                string fileLocation = System.IO.Path.Combine(lsPath, ptFileName);
                // Line format: local timestamp, then "Function:" with the name, then "Message:"
                // with the text.
                var lsMessage = DateTime.Now + " Function: " + ptFunction + " Message: " + pttext;
                File.AppendAllText(fileLocation, lsMessage + "\n");
            }
            catch (Exception ex)
            {
                // A failure while logging only reaches the console and is never rethrown.
                Console.WriteLine("WriteLogFile " + ex.Message);
            }  
        }
        #endregion
 }
}
