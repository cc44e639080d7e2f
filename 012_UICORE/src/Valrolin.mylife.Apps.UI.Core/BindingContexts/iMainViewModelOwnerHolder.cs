/*
 * Declares one getter that yields the main view model binding context owner.
 */
namespace Valrolin.mylife.Apps.UI.Core.BindingContexts
{
	public interface iMainViewModelOwnerHolder
	{
		cMainViewModelBindingContextOwner MainViewModelOwner { get; }
	}
}
