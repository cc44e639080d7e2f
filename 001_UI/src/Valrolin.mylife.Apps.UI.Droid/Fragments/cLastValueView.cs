/*
 * Shows the last-value page and keeps its view model in step with messages from a bound service.
 * Subscriptions to two message types are made in OnResume and dropped in OnStop, so the handlers
 * run only between those calls. The tokens are kept in fields both to unsubscribe later and so
 * that a repeated OnResume does not subscribe twice. One handler passes connection state straight
 * to the view model. The other reinitialises the view model and sets its connected flag, but only
 * for the last selected patient.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using ANN_Usability_Test.Droid;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using Valrolin.mylife.Apps.Resources.Constants;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Services.DeviceImport;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    /// <summary>
    /// Unlike the dashboard, false means this fragment is not added to the back stack when shown.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, false)]
    [Android.Runtime.Register("valrolin.mylife.apps.ui.droid.fragments.cLastValueView")]
    public class cLastValueView : BaseFragment<cLastValueViewModel>
    {
        /// <summary>
        /// Resolved in OnResume and used again in OnStop, so OnStop depends on OnResume having run
        /// first.
        /// </summary>
        private IMvxMessenger moMvxMessenger;
        /// <summary>
        /// Null means there is no current subscription to cBoundServiceMessage.
        /// </summary>
        private MvxSubscriptionToken moBoundMessageToken;

        private Services.cDroidDialogService moDialogService;
        /// <summary>
        /// Null means there is no current subscription to cBoundServiceStateMessage.
        /// </summary>
        private MvxSubscriptionToken moBoundStateMessageToken;

        protected override int FragmentId => Resource.Layout.last_value_view;

        public override void OnResume()
        {
            base.OnResume();

            moMvxMessenger = Mvx.Resolve<IMvxMessenger>();
            if (moBoundMessageToken == null)
            {
                moBoundMessageToken =
                    moMvxMessenger.Subscribe<cBoundServiceMessage>(
                        OnBoundServiceMessageReceived);
            }
            if (moBoundStateMessageToken == null)
            {
                moBoundStateMessageToken =
                    moMvxMessenger.Subscribe<cBoundServiceStateMessage>(
                        OnBoundServiceStateMessageReceived);
            }
        }

        /// <summary>
        /// async void because it is a messenger callback with no caller to await it; it passes the
        /// version and state through unchanged.
        /// </summary>
        private async void OnBoundServiceStateMessageReceived(cBoundServiceStateMessage poMessage)
        {
            await ViewModel.UpdatePumpConnectionState(poMessage.GarvoDorVersion, poMessage.GarvoDorState);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            moDialogService = new Services.cDroidDialogService();
        }

        /// <summary>
        /// The view model is initialised on every message, before the patient check, so this work
        /// also happens for messages about other patients.
        /// </summary>
        private async void OnBoundServiceMessageReceived(cBoundServiceMessage poBoundMessage)
        {
            await ViewModel.InitializeAsync();

            // A message for any patient other than the last selected one changes nothing further.
            if (poBoundMessage.SelectedPatientGuid != ViewModel.Settings.LastSelectedPatient)
            {
                return;
            }

            // Only GarvoDor_15 can set the flag to true. For that version, NotConnected and
            // Connecting count as disconnected and every other state counts as connected; any
            // other version counts as disconnected.
            if (poBoundMessage.GarvoDorVersion == eGarvoDorVersion.GarvoDor_15)
            {
                if (poBoundMessage.GarvoDorState == eConnectionState.NotConnected ||
                    poBoundMessage.GarvoDorState == eConnectionState.Connecting)
                {
                    ViewModel.GarvoDorIsConnected = false;
                }
                else
                {
                    ViewModel.GarvoDorIsConnected = true;
                }
            }
            else
            {
                ViewModel.GarvoDorIsConnected = false;
            }
        }

        public override void OnStop()
        {
            moMvxMessenger.Unsubscribe<cBoundServiceMessage>(moBoundMessageToken);
            // Resetting the token to null lets the next OnResume subscribe again.
            moBoundMessageToken = null;

            moMvxMessenger.Unsubscribe<cBoundServiceStateMessage>(moBoundStateMessageToken);
            moBoundStateMessageToken = null;

            base.OnStop();
        }
    }
}
