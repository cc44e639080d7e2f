/*
 * A view model that edits the list of correction-factor time slots for one bolus-calculator
 * setting. On first entry, InitializeAsync loads the stored records, turns each into a validatable
 * time slot in the user's blood glucose unit and keeps only the valid ones. On later entries it
 * rebuilds the list from the shared data holder, which receives the current list before a detail
 * screen opens. Removing a slot goes through cTimeslotService and re-sorts the result. Confirm
 * writes the list back and resets the shared state, while cancel asks before leaving if there are
 * unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsTargetCorrectionFactorViewModel :
        cViewModelBase
    {
        #region Fields

        private iUIDialogService moDialogService;
        private iUIBolusCalcService moBolusCalcService;
        private iTimeslotValidateableDataHolder moDataHolder;
        private int miBolusCalcSettingId;
        private List<iTimeslotValidateable> mcolTargetCorrectionFactors;
        private MvxCommand<Guid> moTargetClickedCommand;
        /// <summary>
        /// Decides which path InitializeAsync takes: false loads from the bolus service, true
        /// reloads from the data holder. It is set after the first load and cleared by confirm and
        /// by cancel.
        /// </summary>
        private bool mbIsNavigatingBack;
        /// <summary>
        /// Starts true and becomes false after a successful removal or a changed holder.
        /// CancelClick reads it to decide whether to prompt before closing.
        /// </summary>
        private bool mbAlreadySaved = true;
        private MvxCommand moToolbarConfirmCommand;
        private MvxCommand moToolbarCancelCommand;

        #endregion

        #region Constructor

        public cSettingsTargetCorrectionFactorViewModel(
                iUIDialogService poDialogService,
                iUIBolusCalcService poBolusCalcService,
                iTimeslotValidateableDataHolder poDataHolder
            )
        {
            moDialogService = poDialogService;
            moBolusCalcService = poBolusCalcService;
            moDataHolder = poDataHolder;
        }

        #endregion

        #region Navigation function's & Init        

        public void Init(int piBolusCalcSettingId)
        {
            miBolusCalcSettingId = piBolusCalcSettingId;
        }

        public string Title
        {
            get { return MylifeTranslation.UI_CorrectionFactor; }
        }

        public List<iTimeslotValidateable> TargetCorrectionFactors
        {
            get
            {
                // A null or empty list is replaced with a new empty list, so readers never get
                // null. After confirm or cancel assigns null, the next read returns an empty list.
                if (mcolTargetCorrectionFactors == null || !mcolTargetCorrectionFactors.Any())
                {
                    mcolTargetCorrectionFactors = new List<iTimeslotValidateable>();
                }

                return mcolTargetCorrectionFactors;
            }
            set
            {
                mcolTargetCorrectionFactors = value;
            }
        }

        public MvxCommand<Guid> TargetClickCommand
        {
            get
            {
                moTargetClickedCommand = moTargetClickedCommand ?? new MvxCommand<Guid>(NavigateToTargetDetailById);
                return moTargetClickedCommand;
            }
        }

        public bool CanAddFurtherItems
        {
            get
            {
                // Caps the list at eight slots: 7 items returns true, while 8 or more returns
                // false.
                if (TargetCorrectionFactors.Count >= 8)
                {
                    return false;
                }

                return true;
            }
        }

        public cResult RemoveSegment(Guid pid)
        {
            cTimeslotService oTimeslotService = new cTimeslotService();
            cResult oResult;

            // If no slot has this id, loTimeslot is null and is passed to RemoveTimeSlot as is.
            iTimeslotValidateable loTimeslot = TargetCorrectionFactors.Where(x => x.Id == pid).FirstOrDefault();
            oResult = oTimeslotService.RemoveTimeSlot(TargetCorrectionFactors, loTimeslot);

            if (!oResult.IsSuccessful)
            {
                moDialogService.ShowInfoMessage(oResult.Error);
            }
            else
            {
                // Re-sorts by From.TimeForValidation so the list stays in start-time order after
                // the service rearranges the slots.
                TargetCorrectionFactors = oResult.Timeslots.OrderBy(x => x.From.TimeForValidation).ToList();
                mbAlreadySaved = false;
            }

            // Raised on both success and failure, so the view refreshes either way.
            RaisePropertyChanged(() => CanAddFurtherItems);
            RaisePropertyChanged(() => TargetCorrectionFactors);
            return oResult;
        }

        public void NavigateToTargetDetailById(Guid pid)
        {
            // Hands the current list to the shared holder before navigating. When this screen is
            // shown again, InitializeAsync reads the list back from the holder, and HasChanged
            // decides whether the screen counts as unsaved.
            moDataHolder.RefreshCollectionWithoutFlagChange(TargetCorrectionFactors);
            ShowViewModel<cSettingsTargetCorrectionFactorDetailViewModel>(new { Id = pid });
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            if (!mbIsNavigatingBack)
            {
                // Emptied on first entry so slots from an earlier visit are not mixed into the
                // freshly loaded list.
                moDataHolder.Clear();

                // Records are sorted by StartTime, and each gets a new Guid that serves as the key
                // for TargetClickCommand and RemoveSegment. Slots that are not Valid are dropped
                // without any message.
                mcolTargetCorrectionFactors = (await moBolusCalcService.GetBolusCalcSettingsCorrectionFactor(miBolusCalcSettingId))
                  .OrderBy(x => x.StartTime)
                  .Select
                  (
                    loTargetBG => new
                    {
                        loTargetBG,
                        loTimeSlot =
                            new cCorrectionFactorTimeSlot(
                                loTargetBG.StartTime,
                                loTargetBG.EndTime,
                                loTargetBG.CorrectionFactorValueInMgPerDlPerU,
                                Settings.BloodGlucoseUnit,
                                Guid.NewGuid())

                                as iTimeslotValidateable
                    }

                    ).Where(m => m.loTimeSlot.Valid).Select(m => m.loTimeSlot).ToList();
                // Set after the load so that returning from the detail screen takes the holder
                // branch instead of reloading from the service.
                mbIsNavigatingBack = true;
            }
            else
            {
                if (moDataHolder.HasChanged)
                {
                    mbAlreadySaved = false;
                }

                TargetCorrectionFactors = moDataHolder.All().OrderBy(x => x.From.TimeForValidation).ToList();
            }

            this.RaiseAllPropertiesChanged();
        }
        #endregion

        public MvxCommand ToolbarConfirmCommand
        {
            get
            {
                moToolbarConfirmCommand = moToolbarConfirmCommand ?? AsyncMvxCommand(ConfirmClick);
                return moToolbarConfirmCommand;
            }
        }

        private async Task ConfirmClick()
        {
            // Maps each slot back to a stored record, keeping only the time of day of From and To.
            // The query is deferred, so it is enumerated during the service call.
            var loColSettingsTargetBG = TargetCorrectionFactors.Select(loRow => new cBolusCalcSettingsCorrectionFactor
            {
                CorrectionFactorValueInMgPerDlPerU = loRow.Value,
                StartTime = loRow.From.Time.TimeOfDay,
                EndTime = loRow.To.Time.TimeOfDay,
            });

            await moBolusCalcService.SetBolusCalcSettingsCorrectionFactor(miBolusCalcSettingId, loColSettingsTargetBG);

            // Clearing the list and the flag makes the next InitializeAsync on this instance
            // reload from the service.
            TargetCorrectionFactors = null;
            mbIsNavigatingBack = false;
            moDataHolder.Reset();

            Close(this);
        }

        public MvxCommand ToolbarCancelCommand
        {
            get
            {
                moToolbarCancelCommand = moToolbarCancelCommand ?? new MvxCommand(CancelClick);
                return moToolbarCancelCommand;
            }
        }

        private void CancelClick()
        {
            if (!mbAlreadySaved)
            {
                // CancelView is passed as the callback; it closes the view only when it receives
                // true.
                moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
            }
            else
            {
                TargetCorrectionFactors = null;
                mbIsNavigatingBack = false;

                CancelView(pbLeaveViewNow: true);
            }
        }

        private void CancelView(bool pbLeaveViewNow)
        {
            // A false argument leaves the view open, so the user stays on the screen.
            if (pbLeaveViewNow)
            {
                Close(this);
            }
        }
    }
}
