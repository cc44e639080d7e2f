// Stand-in for MvvmCross, written from the app's callers: the view model base.
namespace MvvmCross.Core.ViewModels
{
  public interface IMvxViewModel
  {
    void Start();
  }

  public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
  {
    /// <summary>Called by the loader after the Init methods.</summary>
    public virtual void Start()
    {
    }
  }
}
