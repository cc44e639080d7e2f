// Stand-in for MvvmCross, written from the app's callers: the data context a view owner binds to (012 holds the main view model in one).
namespace MvvmCross.Binding.BindingContext
{
  public interface IMvxBindingContext
  {
    object DataContext { get; set; }
  }

  public interface IMvxBindingContextOwner
  {
    IMvxBindingContext BindingContext { get; set; }
  }

  public class MvxBindingContext : IMvxBindingContext
  {
    public object DataContext { get; set; }
  }
}
