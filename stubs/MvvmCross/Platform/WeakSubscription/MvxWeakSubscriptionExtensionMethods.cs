// Stand-in for MvvmCross, written from the app's callers: the AuditApp dialogs import this namespace but call none of its members.
namespace MvvmCross.Platform.WeakSubscription
{
  public static class MvxWeakSubscriptionExtensionMethods
  {
  }
}
