/*
 * Shows the details of a logbook event in a non-cancelable popup whose single OK button only
 * dismisses it. Three optional sections (notes, markers and additional information) are made
 * visible and filled only when the event's matching Has flag is true; otherwise they keep the
 * visibility set in the layout. The markers section binds the event's Markers to a ListView
 * through cLogbookPopupMarkerAdapter and also shows the event's Value. No callback is involved, so
 * the caller is not told when the popup closes.
 */
using Android.Content;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.UI.Droid.Adapters;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cLogbookInfoPopup : MvxDialogFragment
    {
        public void OnAttach(Context poContext, aEventViewModel poEvent)
        {
            base.OnAttach(poContext);

            // Captured by the OK lambda; Create assigns it before Show, so it is set when the
            // button is pressed.
            Android.App.AlertDialog loDialog = null;

            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_logbook_info_popup, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);

            Button loButton = loView.FindViewById<Button>(Resource.Id.dialog_hmi_logbook_popup_info_ok);

            if (poEvent.HasNotes)
            {
                TableLayout loTableNotes = loView.FindViewById<TableLayout>(Resource.Id.dialog_hmi_logbook_popup_info_notes);
                TextView loLabelNotes = loView.FindViewById<TextView>(Resource.Id.dialog_hmi_logbook_popup_info_notes_label);

                loView.FindViewById<TextView>(Resource.Id.dialog_hmi_logbook_popup_info_notes_label).Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.Notes;
                loTableNotes.Visibility = ViewStates.Visible;
                loLabelNotes.Text = poEvent.Notes;
            }

            if (poEvent.HasMarkers)
            {               
                loView.FindViewById<TableLayout>(Resource.Id.dialog_hmi_logbook_popup_info_marker).Visibility = ViewStates.Visible;

                ListView loMarkerList = loView.FindViewById<ListView>(Resource.Id.dialog_hmi_logbook_popup_info_marker_list);

                // Each entry in poEvent.Markers becomes one list row, built from the entry layout
                // passed here.
                cLogbookPopupMarkerAdapter loMarkerAdapter = new cLogbookPopupMarkerAdapter(Android.App.Application.Context, Resource.Layout.hmi_logbook_popup_additional_marker_entry, poEvent.Markers);

                loMarkerList.Adapter = loMarkerAdapter;
                TextView loLabel = loView.FindViewById<TextView>(Resource.Id.hmi_logbook_popup_text_marker_label_value);
                TextView loValue = loView.FindViewById<TextView>(Resource.Id.hmi_logbook_popup_text_marker_value);
                TextView loMarkerLabel = loView.FindViewById<TextView>(Resource.Id.hmi_logbook_popup_text_marker_label);

                loLabel.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Value;
                // The event's Value is shown only inside this branch, so an event without markers
                // does not display it in this popup.
                loValue.Text = poEvent.Value;
                loMarkerLabel.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Marker;
            }

            if (poEvent.HasAdditionalInformation)
            {
                loView.FindViewById<TextView>(Resource.Id.dialog_hmi_logbook_popup_info_ai_label).Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_AdditionalInfo;

                loView.FindViewById<TableLayout>(Resource.Id.dialog_hmi_logbook_popup_info_ai).Visibility = ViewStates.Visible;
                TextView loEditScroll = loView.FindViewById<TextView>(Resource.Id.tableRow2);
                loEditScroll.Text = poEvent.AdditionalInformation;
                // ScrollingMovementMethod lets this TextView scroll text that is longer than its
                // bounds.
                loEditScroll.MovementMethod = new ScrollingMovementMethod();
            }
      
            loButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_OK;

            loButton.Click += (s, args) =>
            {
                            loDialog.Dismiss();
            };

            // Cancel is off, so back-key and outside taps do nothing, and OK is the only button
            // that closes the popup.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}
