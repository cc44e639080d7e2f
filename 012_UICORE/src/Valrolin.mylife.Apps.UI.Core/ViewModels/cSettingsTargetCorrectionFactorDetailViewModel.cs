/*
 * Backs a screen that adds or edits one correction-factor time slot held in a shared
 * iTimeslotValidateableDataHolder. Init looks up the slot to edit by its navigation Id, and
 * InitializeAsync reads that result: it builds the factor choices and then either preselects the
 * edited slot or proposes a new slot after the latest existing one, so Init must run first for an
 * edit to be recognized. The BeginTime, EndTime and TargetCF setters mark the screen unsaved when
 * a real change replaces an earlier value, and CancelClick uses that flag to ask before leaving.
 * ConfirmClick validates the choice, then either updates the edited slot in place or has
 * cTimeslotService add or edit it. In the service case it replaces the holder's contents with the
 * returned slots, sorted by start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cSettingsTargetCorrectionFactorDetailViewModel : cViewModelBase
	{
		/// <summary>
		/// Shows validation errors and the leave-without-saving prompt.
		/// </summary>
		private iUIDialogService moDialogService;
		/// <summary>
		/// The shared slot collection. Init reads one slot from it, InitializeAsync reads all of
		/// them, and ConfirmClick removes, adds or fully replaces entries in it.
		/// </summary>
		private iTimeslotValidateableDataHolder moTimeslotHolder;

		/// <summary>
		/// Built lazily by BeginTimes. An empty list is rebuilt on the next read, the same as a
		/// null one.
		/// </summary>
		private List<cTimeModel> mcolBeginTimes;
		private List<cTimeModel> mcolEndTimes;
		private cTimeModel moBeginTime;
		private cTimeModel moEndTime;
		/// <summary>
		/// The selected factor entry. It may be the leading entry whose ValueInMgDl is null.
		/// </summary>
		private cCorrectionFactorSpinnerModel moTargetCF;
		private List<cCorrectionFactorSpinnerModel> mcolTargetCFs;

		/// <inheritdoc />
		public string Title
		{
			get
			{
				return MylifeTranslation.UI_CorrectionFactor;
			}
		}

		/// <summary>
		/// Offers 48 half-hour start times from 00:00 to 23:30, each built with false as its second
		/// argument. Lookups in this class match entries only by Hour and Minute, so the date part
		/// of each DateTime does not affect which entry is found.
		/// </summary>
		public List<cTimeModel> BeginTimes
		{
			get
			{
				if (this.mcolBeginTimes == null || !this.mcolBeginTimes.Any())
				{
					this.mcolBeginTimes = new List<cTimeModel> { new cTimeModel(new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, 0, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.MinValue.Day, 0, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 30, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0), false), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 30, 0), false), };
				}
				return this.mcolBeginTimes;
			}
		}

		/// <summary>
		/// Offers 48 end times from 00:30 to 23:30 with 00:00 placed last, each built with true as
		/// its second argument. ConfirmClick orders begin and end by TimeForValidation rather than
		/// by Time, and the 00:00 entry is the one picked as the end of a slot that runs to
		/// midnight.
		/// </summary>
		public List<cTimeModel> EndTimes
		{
			get
			{
				if (this.mcolEndTimes == null || !this.mcolEndTimes.Any())
				{
					this.mcolEndTimes = new List<cTimeModel>
					{
						new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 30, 0), true), new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0), true)

					};
				}
				return this.mcolEndTimes;
			}
		}

		/// <summary>
		/// The unsaved flag drops only when both the old and the new value are non-null and their
		/// TimeForValidation differs. Because of this, the first assignment from null in
		/// InitializeAsync leaves the screen counted as saved.
		/// </summary>
		public cTimeModel BeginTime
		{
			get
			{
				return this.moBeginTime;
			}
			set
			{
				if (this.moBeginTime != null && value != null && +this.moBeginTime.TimeForValidation != value.TimeForValidation)
				{
					this.mbAlreadySaved = false;
				}
				this.moBeginTime = value;
				this.RaisePropertyChanged(() => this.BeginTime);
			}
		}

		/// <summary>
		/// Follows the same rule as BeginTime. The first non-null assignment does not count as a
		/// change.
		/// </summary>
		public cTimeModel EndTime
		{
			get
			{
				return this.moEndTime;
			}
			set
			{
				if (this.moEndTime != null && value != null && +this.moEndTime.TimeForValidation != value.TimeForValidation)
				{
					this.mbAlreadySaved = false;
				}
				this.moEndTime = value;
				this.RaisePropertyChanged(() => this.EndTime);
			}
		}

		/// <summary>
		/// A change is detected by comparing ValueInMgDl. Choosing the leading null entry after a
		/// real value also counts as a change, because null differs from any number.
		/// </summary>
		public cCorrectionFactorSpinnerModel TargetCF
		{
			get
			{
				return this.moTargetCF;
			}
			set
			{
				if (value != null && this.moTargetCF != null && value.ValueInMgDl != this.moTargetCF.ValueInMgDl)
				{
					this.mbAlreadySaved = false;
				}
				this.moTargetCF = value;
				this.RaisePropertyChanged(() => this.TargetCF);
			}
		}

		/// <summary>
		/// The setter raises no change notification, and SetTargetCFs writes the field directly.
		/// Bindings learn of the list through RaiseAllPropertiesChanged at the end of
		/// InitializeAsync.
		/// </summary>
		public List<cCorrectionFactorSpinnerModel> TargetCFs
		{
			get
			{
				return this.mcolTargetCFs;
			}
			set
			{
				this.mcolTargetCFs = value;
			}
		}

		/// <summary>
		/// Starts true and is only ever set to false, by the three setters above. Once any value
		/// has changed, CancelClick asks for confirmation for the rest of this view model's life.
		/// </summary>
		private bool mbAlreadySaved = true;

		public cSettingsTargetCorrectionFactorDetailViewModel(iUIDialogService poDialogService, iTimeslotValidateableDataHolder poDataHolder)
		{
			this.moDialogService = poDialogService;
			this.moTimeslotHolder = poDataHolder;
		}

		public iTimeslotValidateable SelectedItem { get; set; }
		/// <summary>
		/// Resolves the navigation Id to a slot. InitializeAsync treats a null SelectedItem as
		/// adding a new slot rather than editing one.
		/// </summary>
		public void Init(Nav poNavigation)
		{
			SelectedItem = moTimeslotHolder.Get(poNavigation.Id);
		}
		/// <summary>
		/// Navigation parameter carrying the Id of the slot to edit.
		/// </summary>
		public class Nav
		{
			public Guid Id { get; set; }
		}

	/// <summary>
	/// The factor list must be built before the edit branch runs, because that branch searches
	/// TargetCFs.
	/// </summary>
	public async override Task InitializeAsync()
		{
			await base.InitializeAsync();
			// Read before any changes are made, for use in the add branch to find where the last
			// slot ends.
			var slots = this.moTimeslotHolder.All();

			this.SetTargetCFs();

			if (SelectedItem != null)
			{
				// Picks the TargetCFs entry whose ValueInMgDl is nearest the stored value, so a
				// stored value between two list steps still preselects an entry.
				this.TargetCF = cMisc.SelectNearest(this.TargetCFs, (loE => loE.ValueInMgDl), SelectedItem.Value, 1);

				// Matches only on hour and minute. If a stored time is not on a half-hour step,
				// FirstOrDefault leaves the value null.
				BeginTime = BeginTimes.Where(loStart => loStart.Time.Hour == SelectedItem.From.Time.Hour && loStart.Time.Minute == SelectedItem.From.Time.Minute).FirstOrDefault();
				EndTime = EndTimes.Where(loEnd => loEnd.Time.Hour == SelectedItem.To.Time.Hour && loEnd.Time.Minute == SelectedItem.To.Time.Minute).FirstOrDefault();
			}
			else //Add new item
			{
				if (slots.Any())
				{
					// Takes the slot with the latest end time. The cast throws
					// InvalidCastException if that slot is another iTimeslotValidateable type.
					var loSLot = (cCorrectionFactorTimeSlot)slots.OrderByDescending(x => x.To.Time.Ticks).FirstOrDefault();
					// The proposed slot starts where the latest one ends. For example, a last slot
					// ending at 14:30 gives a begin of 14:30 and an end of 15:30 from the else
					// branch below.
					this.BeginTime = this.BeginTimes.Where(x => x.Time.Hour == loSLot.To.Time.Hour && x.Time.Minute == loSLot.To.Time.Minute).FirstOrDefault();

					// Any begin in hour 23 is given the 00:00 end, so both 23:00 and 23:30 propose
					// a slot ending at midnight rather than looking for an hour 24.
					if (BeginTime.Time.Hour == 23)
						this.EndTime = this.EndTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
					else
						this.EndTime = this.EndTimes.Where(x => x.Time.Hour == BeginTime.Time.Hour + 1 && x.Time.Minute == BeginTime.Time.Minute).FirstOrDefault();

				}
				else
				{
					// With no slots yet, the proposal is 00:00 to the 00:00 end entry, which is
					// the whole day.
					this.BeginTime = this.BeginTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
					this.EndTime = this.EndTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
				}

			}
			// Refreshes every binding at once, including TargetCFs, whose own setter does not
			// notify.
			RaiseAllPropertiesChanged();
		}

		/// <summary>
		/// Builds the factor choices for the current unit. For units other than BasedOnMolarity, it
		/// adds whole numbers from 2 to 400 (399 entries). For BasedOnMolarity, it adds 0.1 to 22.2
		/// in steps of 0.1 (222 entries). Decimal arithmetic adds 0.1 exactly, so the last step
		/// lands on 22.2 and the loop includes it.
		/// </summary>
		private void SetTargetCFs()
		{
			var lcolCFs = new List<cCorrectionFactorSpinnerModel>();
			if (Settings.BloodGlucoseUnit != eBloodGlucoseUnit.BasedOnMolarity)
			{
				for (decimal i = 2; i <= 400; i += 1)
				{
					lcolCFs.Add(new cCorrectionFactorSpinnerModel(i, Settings));
				}
			}
			else
			{
				for (decimal i = 0.1m; i <= 22.2m; i += 0.1m)
				{
					lcolCFs.Add(new cCorrectionFactorSpinnerModel(i, Settings));
				}
			}

			// A leading entry with a null value means "nothing chosen". ConfirmClick rejects it
			// through the null ValueInMgDl check.
			lcolCFs.Insert(0, new cCorrectionFactorSpinnerModel(null, Settings));
			this.mcolTargetCFs = lcolCFs;
		}

		private MvxCommand moToolbarConfirmCommand;

		public MvxCommand ToolbarConfirmCommand
		{
			get
			{
				// Created on first read and reused afterwards, so every binding receives the same
				// command instance.
				this.moToolbarConfirmCommand = this.moToolbarConfirmCommand ?? new MvxCommand(this.ConfirmClick);
				return this.moToolbarConfirmCommand;
			}
		}

		/// <summary>
		/// Validates the choice, then saves it on one of three paths. An edit with unchanged times
		/// and value closes without touching the holder. An edit that changes only the value swaps
		/// the slot in place. Anything else goes through cTimeslotService, whose result replaces
		/// the holder's contents.
		/// </summary>
		private void ConfirmClick()
		{
			var liTimeslotService = new cTimeslotService();

			// Covers both a missing selection and the leading null entry.
			if (TargetCF?.ValueInMgDl == null)
			{
				this.moDialogService.ShowInfoMessage(MylifeTranslation.ERR_TargetCFMissing);
				return;
			}
			// Rejects an empty or reversed slot. For example, begin 10:00 with end 10:00 or 09:30
			// shows the error and keeps the screen open.
			if (EndTime.TimeForValidation <= BeginTime.TimeForValidation)
			{
				this.moDialogService.ShowInfoMessage(MylifeTranslation.ERR_EndMustBeforeStartTime);
				return;
			}
			cResult res;
			// Built with Guid.Empty as its Id. The value is stored in the unit returned by
			// Settings.BloodGlucoseUnit.
			var newSlot = new cCorrectionFactorTimeSlot(this.BeginTime.Time, this.EndTime.Time, TargetCF.ValueInMgDl.Value, this.Settings.BloodGlucoseUnit,System.Guid.Empty);
			// Add mode: the service checks the new slot against the full current collection.
			if (SelectedItem == null)
				res = liTimeslotService.AddTimeSlotToCollection(this.moTimeslotHolder.All(), newSlot);
			else
			{

				// Same begin and end as the edited slot. Only the value can differ here, so the
				// slot layout is kept.
				if (newSlot.From.TimeForValidation == SelectedItem.From.TimeForValidation && newSlot.To.TimeForValidation == SelectedItem.To.TimeForValidation)
				{
					if (newSlot.Value == SelectedItem.Value)
					{
						this.Close(this);
						return;
					}
					else
					{
						// On success, SelectedItem itself is updated and re-added, keeping its Id.
						// If the removal fails, the message is shown and execution continues to
						// the EditSegment call below.
						if (!this.moTimeslotHolder.Remove(SelectedItem.Id))
						{
							moDialogService.ShowInfoMessage(MylifeTranslation.Err_ErrorDuringTimeslotCreation);
						}
						else
						{
							SelectedItem.Value = TargetCF.ValueInMgDl.Value;
							this.moTimeslotHolder.Add(SelectedItem);
							this.Close(this);
							return;
						}
					}
				}
				// The service receives both the original slot and its replacement, so it can
				// rework the neighbouring segments.
				res = liTimeslotService.EditSegment(this.moTimeslotHolder.All(), SelectedItem, newSlot);
			}


			// The holder is replaced with the service result even when IsSuccessful is false. The
			// error is shown afterwards, and the screen stays open.
			this.moTimeslotHolder.Clear();
			this.moTimeslotHolder.AddRange(res.Timeslots.OrderBy(x => x.From.TimeForValidation).ToList());

			if (!res.IsSuccessful)
			{
				this.moDialogService.ShowInfoMessage(res.Error);
				return;
			}

			this.Close(this);
		}

		private MvxCommand moToolbarCancelCommand;

		public MvxCommand ToolbarCancelCommand
		{
			get
			{
				this.moToolbarCancelCommand = this.moToolbarCancelCommand ?? new MvxCommand(this.CancelClick);
				return this.moToolbarCancelCommand;
			}
		}

		/// <summary>
		/// Leaves at once when nothing changed. Otherwise it shows the exit prompt and passes
		/// CancelView as the callback that receives the user's answer.
		/// </summary>
		private void CancelClick()
		{
			if (!this.mbAlreadySaved)
			{
				this.moDialogService.DoYouWantToExit(this.CancelView, MylifeTranslation.UI_SettingsWereChanged);
				return;
			}
			this.CancelView(true);
		}

		/// <summary>
		/// Closes only when the answer is true. A false answer keeps the screen open with its
		/// current choices.
		/// </summary>
		private void CancelView(bool pbLeaveViewNow)
		{
			if (pbLeaveViewNow)
			{
				this.Close(this);
			}
		}
	}
}
