using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message to order all ViewModels to add their MvxSubscriptionTokens.
  /// Is sent when the app is resumed from standby (iOS) to give the viewmodels 
  /// a cance to refresh there charts etc</summary>
  public class cAddAllMvsTokensMessage : MvxMessage
  {
    /// <summary>Initializes a new instance of the <see cref="cAddAllMvsTokensMessage"/> class.</summary>
    /// <param name="poSender">The PO sender.</param>
    public cAddAllMvsTokensMessage(object poSender) : base(poSender)
    {
    }
  }
}
