/*
 * Wraps a main view model as the data context of a new MvvmCross binding context, so bindings can
 * target it, and implements the holder interface by handing out itself.
 */
using MvvmCross.Binding.BindingContext;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.BindingContexts
{
	public class cMainViewModelBindingContextOwner : IMvxBindingContextOwner, iMainViewModelOwnerHolder
	{
		public cMainViewModelBindingContextOwner(cMainViewModel pMainViewModel)
		{
			BindingContext = new MvxBindingContext { DataContext = pMainViewModel };
		}

		#region Implementation of IMvxBindingContextOwner

		public IMvxBindingContext BindingContext { get; set; }

		#endregion

		#region Implementation of iMainViewModelOwnerHolder

		public cMainViewModelBindingContextOwner MainViewModelOwner
		{
			// The owner serves as its own holder.
			get { return this; }
		}

		#endregion
	}
}
