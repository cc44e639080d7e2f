/*
 * Lets the user edit the target blood glucose time slots of one bolus calculator setting. The
 * first InitializeAsync loads the targets from the bolus calc service, and later calls reload them
 * from the shared timeslot holder. That holder carries the list to and from the detail view model,
 * which is opened by slot id. Removals go through cTimeslotService. Confirm maps the slots back to
 * target entries, saves them and resets the state. Cancel closes at once, or asks first when there
 * are unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsTargetBloodGlucoseViewModel : cViewModelBase
    {
        #region PropertyAndBuildingBlocks

        public string Title
        {
            get { return MylifeTranslation.UI_TargetBloodGlucose; }
        }
        #endregion

        #region Services
        private readonly iUIDialogService moDialogService;
        private readonly iUIBolusCalcService moBolusCalcService;
        private readonly iTimeslotValidateableDataHolder moTimeslotHolder;
        #endregion

        #region Fields

        /// <summary>
        /// Set by Init and used both for the first load and for the save in ConfirmClick.
        /// </summary>
        private int miBolusCalcSettingId;
        private List<iTimeslotValidateable> mcolTargetBloodGlucoses;

        private MvxCommand<Guid> moTargetClickedCommand;
        /// <summary>
        /// False until the first load finishes, so InitializeAsync knows whether to load from the
        /// service or from the holder. ConfirmClick and the direct-close branch of CancelClick set
        /// it back to false, so the next visit reloads from the service.
        /// </summary>
        private bool mbIsNavigatingBack;
        private MvxCommand moToolbarConfirmCommand;
        private MvxCommand moToolbarCancelCommand;
        /// <summary>
        /// Starts true. RemoveSegment sets it to false, and so does a return from the detail screen
        /// when the holder reports changes. Only CancelClick reads it.
        /// </summary>
        private bool mbAlreadySaved = true;

        #endregion

        #region constructor

        public cSettingsTargetBloodGlucoseViewModel(iUIDialogService poDialogService, iUIBolusCalcService poBolusCalcService, iTimeslotValidateableDataHolder poTimeslotDataHolder)
        {
            moDialogService = poDialogService;
            moBolusCalcService = poBolusCalcService;
            moTimeslotHolder = poTimeslotDataHolder;
        }

        #region Interface Implementation

        public void Init(int piBolusCalcSettingId)
        {
            miBolusCalcSettingId = piBolusCalcSettingId;
        }

        #endregion

        #endregion

        #region events

        public List<iTimeslotValidateable> TargetBloodGlucoses
        {
            get
            {
                // The getter never returns null: a null or empty list is replaced by a new empty
                // list. Assigning null, as confirm and cancel do, therefore yields an empty list
                // on the next read.
                if (mcolTargetBloodGlucoses == null || !mcolTargetBloodGlucoses.Any())
                {
                    mcolTargetBloodGlucoses = new List<iTimeslotValidateable>();
                }
                return mcolTargetBloodGlucoses;
            }

            set { mcolTargetBloodGlucoses = value; }
        }

        public MvxCommand<Guid> TargetClickCommand
        {
            get { return moTargetClickedCommand ?? (moTargetClickedCommand = new MvxCommand<Guid>(NavigateToTargetDetailById)); }
        }

        public bool CanAddFurtherItems
        {
            get
            {
                // At most 8 slots are allowed. With 8 in the list this returns false.
                if (TargetBloodGlucoses.Count >= 8)
                {
                    return false;
                }
                return true;
            }
        }

        public cResult RemoveSegment(Guid pid)
        {
            var lobjTimeSlotService = new cTimeslotService();
            // On failure the error is shown and the list stays as it was. On success the returned
            // slots replace the list, ordered by start time, and the edit is marked unsaved. Both
            // bindings are refreshed in either case.
            var lobjTimeSlotToRemove = TargetBloodGlucoses.Where(x => x.Id == pid).FirstOrDefault();
            var lobjResult = lobjTimeSlotService.RemoveTimeSlot(TargetBloodGlucoses, lobjTimeSlotToRemove);
            if (!lobjResult.IsSuccessful)
            {
                moDialogService.ShowInfoMessage(lobjResult.Error);
            }
            else
            {
                TargetBloodGlucoses = lobjResult.Timeslots.OrderBy(x => x.From.TimeForValidation).ToList();
                mbAlreadySaved = false;
            }
            RaisePropertyChanged(() => CanAddFurtherItems);
            RaisePropertyChanged(() => TargetBloodGlucoses);
            return lobjResult;
        }

        public void NavigateToTargetDetailById(Guid pid)
        {
            // Copies the current list into the shared holder without setting its changed flag.
            // HasChanged then reflects only the edits made in the detail view, which receives just
            // the slot id.
            moTimeslotHolder.RefreshCollectionWithoutFlagChange(TargetBloodGlucoses);
            ShowViewModel<cSettingsTargetBloodGlucoseDetailViewModel>(new { Id = pid });
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            if (!mbIsNavigatingBack)
            {
                // Emptied first so slots left from an earlier visit are not mixed with the freshly
                // loaded ones.
                moTimeslotHolder.Clear();
                var lcolTargetBloodGlucoses = await moBolusCalcService.GetBolusCalcSettingsTargetBG(miBolusCalcSettingId);
                // Entries are ordered by StartTime and wrapped with a new Guid each, in the unit
                // from Settings. Slots whose Valid is false are dropped.
                TargetBloodGlucoses = (from targetBgs in lcolTargetBloodGlucoses.OrderBy(x => x.StartTime) 
                    select new
                    {
                        Bg = targetBgs,
                        Timeslot = (iTimeslotValidateable)new cBGTargetTimeSlot(
                            targetBgs.StartTime,
                            targetBgs.EndTime,
                            targetBgs.TargetBGValueInMgPerDl,
                            Settings.BloodGlucoseUnit,
                            Guid.NewGuid())
                    }
                        into m
                    where m.Timeslot.Valid
                    select m.Timeslot).ToList();
                mbIsNavigatingBack = true;
            }
            else
            {
                // Edits made in the detail view count as unsaved changes.
                if (moTimeslotHolder.HasChanged)
                {
                    mbAlreadySaved = false;
                }
                // The holder is the source of truth after the detail view, so the list is rebuilt
                // from it and sorted by start time.
                TargetBloodGlucoses = moTimeslotHolder.All().OrderBy(x => x.From.TimeForValidation).ToList();
            }
            RaiseAllPropertiesChanged();
        }

        public MvxCommand ToolbarConfirmCommand
        {
            get { return moToolbarConfirmCommand ?? (moToolbarConfirmCommand = AsyncMvxCommand(ConfirmClick)); }
        }

        private async Task ConfirmClick()
        {
            // Each slot's From and To times keep only their time of day. The query is deferred and
            // is enumerated when the service consumes it.
            var lenumBCTargetBGToSave = from loRow in TargetBloodGlucoses
                select new cBolusCalcSettingsTargetBG()
                {
                    TargetBGValueInMgPerDl = loRow.Value,
                    StartTime = loRow.From.Time.TimeOfDay,
                    EndTime = loRow.To.Time.TimeOfDay
                };
            await moBolusCalcService.SetBolusCalcSettingsTargetBG(miBolusCalcSettingId, lenumBCTargetBGToSave);
            // These resets let a later visit start with a fresh load from the service.
            TargetBloodGlucoses = null;
            mbIsNavigatingBack = false;
            moTimeslotHolder.Reset();
            Close(this);
        }

        public MvxCommand ToolbarCancelCommand
        {
            get { return moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClick)); }
        }

        private void CancelClick()
        {
            if (mbAlreadySaved)
            {
                TargetBloodGlucoses = null;
                mbIsNavigatingBack = false;
                CancelView(true);
            }
            else
            {
                // Passes CancelView as the callback. The view closes only if the dialog reports
                // true.
                moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
            }
        }

        private void CancelView(bool pbLeaveViewNow)
        {
            if (pbLeaveViewNow)
            {
                Close(this);
            }
        }
     
        #endregion
    }
}
