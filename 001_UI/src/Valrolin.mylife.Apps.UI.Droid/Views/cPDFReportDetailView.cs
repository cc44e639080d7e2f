/*
 * Portrait activity that displays an exported PDF report in a WebView and lets the user share it.
 * The PDF path is built from the export folder and the view model's PDFName, both when the viewer
 * loads on each resume and when the share button is pressed. The viewer is the pdf.js page bundled
 * in the app assets, which receives the path in its file query parameter.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.IO;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "View for cProfilesViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cPDFReportDetailView", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    public class cPDFReportDetailView : cBaseActivity<cPDFReportDetailViewModel>
    {
        #region Methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.therapyCharts__02_pdfOverview);
            FindViewById<ImageButton>(Resource.Id.sharePDFimageButton).Click += DisplaySharingToolbar;

        }

        protected override async System.Threading.Tasks.Task OnResumeAsync()
        {
            await base.OnResumeAsync();

            var webView = this.FindViewById<global::Android.Webkit.WebView>(Resource.Id.pdfDocWebView);

            string pdfpath = System.IO.Path.Combine(cConstants.PDF_EXPORT_FOLDER_PATH, ViewModel.PDFName);

            WebSettings ws = webView.Settings;
            // The bundled viewer page runs on JavaScript, and file-URL access lets that page,
            // itself loaded from a file URL, read the PDF path it is given.
            ws.JavaScriptEnabled = true;
            ws.AllowFileAccessFromFileURLs = true;
            ws.AllowUniversalAccessFromFileURLs = true;
            ws.BuiltInZoomControls = true;
            webView.SetWebChromeClient(new WebChromeClient());

            // Reloaded on every resume, after the base resume work has completed.
            webView.LoadUrl("file:///android_asset/pdfjs/web/viewer.html?file=" + pdfpath);
        }

        private void DisplaySharingToolbar(object sender, EventArgs e)
        {
            string path = System.IO.Path.Combine(cConstants.PDF_EXPORT_FOLDER_PATH, ViewModel.PDFName);

            Intent email = new Intent(Intent.ActionSend);
            email.SetType("application/pdf");
            // Grants read access to the file URI to whichever app the user picks in the chooser.
            email.AddFlags(ActivityFlags.GrantReadUriPermission);

            Android.Net.Uri uri = Android.Net.Uri.FromFile(new Java.IO.File(path));
            email.PutExtra(Intent.ExtraStream, uri);

            try
            {
                // Any failure to start the chooser is swallowed, and the share button then does
                // nothing.
                StartActivityForResult(Intent.CreateChooser(email, "Share mylife PDF file"), 0);

            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
