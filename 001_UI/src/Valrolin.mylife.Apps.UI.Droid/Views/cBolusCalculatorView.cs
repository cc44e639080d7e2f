/*
 * Portrait activity for the bolus calculator view model. It shows the result layout and, on Back,
 * closes the navigation drawer first if it is open. It also holds helpers that bind to and unbind
 * from cBoundedService through a stored connection.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Services;
using Valrolin.mylife.Apps.UI.Droid.Services.BoundedService;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "View for cBolusCalculatorViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cBolusCalculatorView", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    public class cBolusCalculatorView : cBaseActivity<cBolusCalculatorViewModel>, iBoundedActivity
    {
        private cBoundedServiceConnection serviceConnection;
        bool mbSet = false;

        #region Functions

        public void DisplayText(string ptText)
        {

        }

        protected override void OnCreate(Bundle bundle)
        {
            if (!mbSet)
            {
                mbSet = true;
            }

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.bolusCalculator__02_result);

        }

        public override void OnBackPressed()
        {
            var drawer = FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);
            // The lookup returns null on a layout without a drawer, and Back then behaves as
            // normal.
            if (drawer != null && drawer.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
            {
                drawer.CloseDrawers();
                return;
            }
            base.OnBackPressed();
        }

        private void DoBindService()
        {
            var intent = new Intent(this, typeof(cBoundedService));
            // Bind.AutoCreate creates the service if it is not running, for as long as the binding
            // exists.
            BindService(intent, serviceConnection, Bind.AutoCreate);
        }

        private void DoUnBindService()
        {
            try
            {
                // Android throws when asked to unbind a connection that is not bound; the catch
                // swallows that, and the field is cleared only after a successful unbind.
                UnbindService(serviceConnection);
                serviceConnection = null;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
