/*
 * Edits the insulin-to-carb ratio time slots of one bolus calculator setting. Init stores the
 * setting id, and InitializeAsync then loads the slots from the bolus calc service on first entry.
 * When the view is shown again after the detail view, InitializeAsync instead reads them from the
 * shared data holder that NavigateToTargetDetailById filled. Removals go through a timeslot
 * service, confirming writes the slots back before closing, and cancelling asks first if anything
 * changed.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsTargetICRatioViewModel : cViewModelBase
    {
        private iUIDialogService moDialogService;
        private iUIBolusCalcService moBolusCalcService;
        private iTimeslotValidateableDataHolder moDataHolder;
        /// <summary>
        /// Set by Init and used both to load and to save, so Init must run before InitializeAsync.
        /// </summary>
        private int miBolusCalcSettingId;

        public String Title { get { return MylifeTranslation.UI_InsulinToCarbRatio; } }
        /// <summary>
        /// Starts true and becomes false after a removal or a detail edit reported by the data
        /// holder; CancelClick uses it to decide whether to ask before leaving.
        /// </summary>
        bool mbAlreadySaved = true;


        private List<iTimeslotValidateable> mcolTargetInsulinToCarbs;
        public cSettingsTargetICRatioViewModel(iUIDialogService poDialogService, iUIBolusCalcService poBolusCalcService,
            iTimeslotValidateableDataHolder poDataholder)
        {
            moDialogService = poDialogService;
            moBolusCalcService = poBolusCalcService;
            moDataHolder = poDataholder;
        }

        public void Init(int piBolusCalcSettingId)
        {
            miBolusCalcSettingId = piBolusCalcSettingId;
        }

        public List<iTimeslotValidateable> TargetInsulinToCarbs
        {
            get
            {
                // A null list is replaced with an empty one, so readers never get null.
                if (mcolTargetInsulinToCarbs == null || !mcolTargetInsulinToCarbs.Any())
                {
                    mcolTargetInsulinToCarbs = new List<iTimeslotValidateable>();
                }
                return mcolTargetInsulinToCarbs;
            }
            set
            {
                mcolTargetInsulinToCarbs = value;
            }
        }

        private MvxCommand<Guid> moTargetClickedCommand;
        public MvxCommand<Guid> TargetClickCommand
        {
            get { return moTargetClickedCommand = moTargetClickedCommand ?? new MvxCommand<Guid>(NavigateToTargetDetailById); }
        }

        public bool CanAddFurtherItems
        {
            // Adding is capped at eight slots; with eight already present this is false.
            get { return TargetInsulinToCarbs.Count < 8; }
        }

        public cResult RemoveSegment(Guid pid)
        {
            cTimeslotService loTimeslotService = new cTimeslotService();
            var loRowToRemove = TargetInsulinToCarbs.Where(x => x.Id == pid).FirstOrDefault();
            // On failure the list is left as it was and the error is shown to the user.
            var loResult = loTimeslotService.RemoveTimeSlot(TargetInsulinToCarbs, loRowToRemove);
            if(!loResult.IsSuccessful)
            {
                moDialogService.ShowInfoMessage(loResult.Error);
            }
            else
            {
                // The returned slots are re-sorted by start time and the screen is marked as
                // changed.
                TargetInsulinToCarbs = loResult.Timeslots.OrderBy(x => x.From.TimeForValidation).ToList();
                mbAlreadySaved = false;
            }

            // Both notifications are raised on either path so the bindings stay in step with the
            // list.
            RaisePropertyChanged("CanAddFurtherItems");
            RaisePropertyChanged("TargetInsulinToCarbs");
            return loResult;
        }

        public void NavigateToTargetDetailById(Guid pid)
        {
            // Copies the current slots into the shared holder without setting its change flag, so
            // HasChanged afterwards reflects only edits made in the detail view.
            moDataHolder.RefreshCollectionWithoutFlagChange(mcolTargetInsulinToCarbs);

            // The tapped slot's Guid is passed as Id so the detail view can find it in the holder.
            ShowViewModel<cSettingsTargetICRatioDetailViewModel>(new { Id = pid });
        }

        /// <summary>
        /// False means the next InitializeAsync loads from the service; it becomes true after that
        /// load and is reset on confirm and cancel.
        /// </summary>
        bool mbIsNavigatingBack = false;

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            if (!mbIsNavigatingBack)
            {
                moDataHolder.Clear();
                var _tempTargetInsulinToCarbsTarget = await moBolusCalcService.GetBolusCalcSettingsICRatio(miBolusCalcSettingId);
                // Sorts by start time and wraps each ratio in a slot with a fresh Guid, dropping
                // slots that are not Valid, so three stored ratios with one invalid yield two
                // rows.
                mcolTargetInsulinToCarbs = _tempTargetInsulinToCarbsTarget.OrderBy(loICRatio => loICRatio.StartTime).Select(loICRatio => new { Value = loICRatio, TimeSlot = (iTimeslotValidateable)new cICRatioTimeSlot(loICRatio.StartTime, loICRatio.EndTime, loICRatio.ICRatioValueInGCarbs, Guid.NewGuid()) }).Where(m => m.TimeSlot.Valid).Select(m => m.TimeSlot).ToList();
                mbIsNavigatingBack = true;
            }
            else
            {
                if (moDataHolder.HasChanged)
                    mbAlreadySaved = false;
                // The holder's slots, possibly edited in the detail view, replace the list in
                // start-time order.
                TargetInsulinToCarbs = moDataHolder.All().OrderBy(x => x.From.TimeForValidation).ToList();
            }


            RaiseAllPropertiesChanged();
        }

        #region ToolBarCommand
        //toolbar:
        private MvxCommand moToolbarConfirmCommand;
        public MvxCommand ToolbarConfirmCommand
        {
            get { return moToolbarConfirmCommand = moToolbarConfirmCommand ?? AsyncMvxCommand(ConfirmClick); }
        }
        private async Task ConfirmClick()
        {
            // Each slot becomes a settings entry whose start and end are only the time-of-day
            // parts of From and To.
            var loICRatios = TargetInsulinToCarbs.Select(loRow => new cBolusCalcSettingsICRatio() { ICRatioValueInGCarbs = loRow.Value, StartTime = loRow.From.Time.TimeOfDay, EndTime = loRow.To.Time.TimeOfDay });
            await moBolusCalcService.SetBolusCalcSettingsICRatio(miBolusCalcSettingId, loICRatios);
            // Clearing the list and the flag makes the next opening reload from the service.
            TargetInsulinToCarbs = null;
            mbIsNavigatingBack = false;
            Close(this);
        }

        private MvxCommand moToolbarCancelCommand;
        public MvxCommand ToolbarCancelCommand
        {
            get
            {
                if (TargetInsulinToCarbs.Any())
                {
                    var lbICRatioToCarbs = (cICRatioTimeSlot)TargetInsulinToCarbs.First().GetCloneNewEndTime(DateTime.Now, false);
                }
                return moToolbarCancelCommand = moToolbarCancelCommand ?? new MvxCommand(CancelClick);
            }
        }
        private void CancelClick()
        {
            if (!mbAlreadySaved)
            {
                // CancelView is given as the callback, so the view closes only if it is called
                // with true.
                moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
                return;
            }
            TargetInsulinToCarbs = null;
            mbIsNavigatingBack = false;
            CancelView(true);
        }

        private void CancelView(bool pbLeaveViewNow)
        {
            // With false the view stays open and unsaved slots remain.
            if (pbLeaveViewNow)
            {
                Close(this);
            }

        }
        #endregion
    }
}
