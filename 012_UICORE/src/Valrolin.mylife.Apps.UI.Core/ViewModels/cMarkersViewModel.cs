namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	using System.Collections.Generic;
	using System.Linq;
	using MvvmCross.Core.ViewModels;
	using MvvmCross.Plugins.Messenger;
	using Resources.AppLanguage;
	using Valrolin.mylife.Apps.Resources.Constants;
	using Valrolin.mylife.Apps.UI.Core.Messages;
	using Valrolin.mylife.Apps.UI.Core.Models;
	using cMarker = Valrolin.mylife.Apps.UI.Core.Models.cMarker;

	/// <summary>
	/// Overview viewModel for the marker list.
	/// </summary>
	public class cMarkersViewModel : cViewModelBase
	{
		/// <summary>
		/// The messenger object.
		/// </summary>
		private readonly IMvxMessenger messenger;

		/// <summary>
		/// The marker list.
		/// </summary>
		private List<cMarker> markers;

		/// <summary>
		/// The command object to show the detail page of the selected profile.
		/// </summary>
		private MvxCommand<cMarker> moItemSelectedCommand;

		/// <summary>
		/// The toolbar command to cancel.
		/// </summary>
		private MvxCommand moToolbarCancelCommand;

		/// <summary>
		/// The toolbar command to confirm.
		/// </summary>
		private MvxCommand moToolbarConfirmCommand;

		/// <summary>
		/// Initializes a new instance of the <see cref="cMarkersViewModel" /> class.
		/// </summary>
		/// <param name="poMessenger">The messenger object.</param>
		public cMarkersViewModel(IMvxMessenger poMessenger)
		{
			// Complete list of markers, all unselected. The order here is the order exposed
			// through Markers.
			this.markers = new List<cMarker>
			{
				new cMarker(eMarker.PreMeal, "marker_premeal_enabled",
					MylifeTranslation.UI_PreMeal, false),
				new cMarker(eMarker.PostMeal, "marker_postmeal_enabled",
					MylifeTranslation.UI_PostMeal, false),
				new cMarker(eMarker.MissedMeal, "marker_missedmeal_enabled",
					MylifeTranslation.UI_MissedMeal, false),
				new cMarker(eMarker.PreBedtime, "marker_prebedtime_enabled",
					MylifeTranslation.UI_Prebedtime, false),
				new cMarker(eMarker.Exercise, "marker_sport_enabled",
					MylifeTranslation.UI_Exercise, false),
				new cMarker(eMarker.Sickness, "marker_sickness_enabled",
					MylifeTranslation.UI_Sickness, false),
				new cMarker(eMarker.SpecialEvent, "marker_specialevent_enabled",
					MylifeTranslation.UI_SpecialEvent, false),
				new cMarker(eMarker.MissedBolus, "marker_missedBolus_enabled",
					MylifeTranslation.UI_MissedBolus, false),
				new cMarker(eMarker.Ketones, "marker_ketones_enabled",
					MylifeTranslation.UI_Ketones, false),
				new cMarker(eMarker.Stress, "marker_stress_enabled",
					MylifeTranslation.UI_Stress, false),
				new cMarker(eMarker.Menstruation, "marker_menstruation_enabled",
					MylifeTranslation.UI_Menstruation, false),
                new cMarker(eMarker.Alcohol, "marker_alcohol_enabled",
                    MylifeTranslation.UI_Alcohol, false)
			};

			this.messenger = poMessenger;

			this.Title = MylifeTranslation.UI_Marker;
			this.AdditionalTitle = MylifeTranslation.UI_Max3Markers;
		}

		/// <summary>
		/// Gets or sets the markers.
		/// </summary>
		/// <value>
		/// The markers.
		/// </value>
		public List<cMarker> Markers
		{
			get => this.markers;
			set => this.SetProperty(ref this.markers, value);
		}

		public MvxCommand<cMarker> ItemSelectedCommand =>
			this.moItemSelectedCommand ??
			(this.moItemSelectedCommand = new MvxCommand<cMarker>(this.OnItemSelected));

		/// <summary>
		/// Method of the item selected command.
		/// </summary>
		/// <param name="item">The selected profile.</param>
		private void OnItemSelected(cMarker item)
		{
			// At most three markers can be selected. With three on, only deselecting works: if
			// PreMeal, Exercise and Stress are on, tapping Alcohol does nothing and tapping Stress
			// turns it off.
			if (this.Markers.Count(x => x.IsItemSelected) >= 3 && !item.IsItemSelected)
			{
				return;
			}

			item.IsItemSelected = !item.IsItemSelected;
		}

		/// <summary>
		/// Gets the toolbar cancel command.
		/// </summary>
		public MvxCommand ToolbarCancelCommand =>
			this.moToolbarCancelCommand ??
			(this.moToolbarCancelCommand = new MvxCommand(this.CancelClicked));

		/// <summary>
		/// Call on cancel click.
		/// </summary>
		private void CancelClicked() => this.Close(this);

		/// <summary>
		/// Gets the toolbar confirm command.
		/// </summary>
		public MvxCommand ToolbarConfirmCommand =>
			this.moToolbarConfirmCommand ??
			(this.moToolbarConfirmCommand = new MvxCommand(this.ConfirmClicked));

		/// <summary>
		/// Call on confirm click.
		/// </summary>
		private void ConfirmClicked()
		{
			// Only selected markers are published. FindAll returns a new list holding the same
			// cMarker instances.
			var message = new cSelectedItemsMessage(this, this.Markers.FindAll(m => m.IsItemSelected));
			this.messenger.Publish(message);
			this.Close(this);
		}

		/// <summary>
		/// Inits the properties with the data from ids.
		/// </summary>
		/// <param name="idList">A delimited (/) list of ids (example: 0/3/4).</param>
		public void Init(string idList)
		{
			// idList must not be null. Parts that are not integers are skipped, and every numeric
			// id must match a marker in the list.
			string[] ids = idList.Split('/');

			foreach (string str in ids)
			{
				int id;
				if (int.TryParse(str, out id))
				{
					// Ids only add selections and never clear any. Init is expected to run on a
					// fresh instance.
					this.Markers.Find(m => m.Id == id).IsItemSelected = true;
				}
			}
		}

		/// <summary>
		/// Gets the selected items.
		/// </summary>
		/// <param name="selectedItemsMessage">The item selected message.</param>
		private void GetSelectedItems(cMarkersMessage selectedItemsMessage)
		{
			foreach (var marker in selectedItemsMessage.Markers)
			{
				this.markers.Find(m => m.Id == marker.Id).IsItemSelected = true;
			}
		}
	}
}
