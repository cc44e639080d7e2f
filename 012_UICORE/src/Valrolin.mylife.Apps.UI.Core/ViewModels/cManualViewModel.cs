/*
 * Builds a cLocale from the stored locale setting after base initialization and exposes it as a
 * bindable property that notifies on every assignment.
 */
namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	using System.Threading.Tasks;
	using Valrolin.mylife.Apps.UI.Core.Models;
	public class cManualViewModel : cViewModelBase
	{
		public override async Task InitializeAsync()
		{
			await base.InitializeAsync();

			this.Locale = new cLocale(this.Settings.Locale);
		}

		private cLocale moLocale;

		public cLocale Locale
		{
			get => this.moLocale;
			set
			{
				this.moLocale = value;

				this.RaisePropertyChanged(() => this.Locale);
			}
		}
	}
}
