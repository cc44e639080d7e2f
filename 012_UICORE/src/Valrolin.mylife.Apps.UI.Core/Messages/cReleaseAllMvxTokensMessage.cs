using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message to indicate that all ViewModels should release there MvxSubscriptionTokens. 
  /// Is sent whe the app goes to standby (iOS) and all reporting token needs to be released. When the
  /// app is resumed, u need to send the counter part cAddAllMvxTokensMessage.</summary>
  public class cReleaseAllMvxTokensMessage : MvxMessage
  {
    /// <summary>Initializes a new instance of the <see cref="cReleaseAllMvxTokensMessage"/> class.</summary>
    /// <param name="poSender">The PO sender.</param>
    public cReleaseAllMvxTokensMessage(object poSender) : base(poSender)
    {
    }
  }
}
