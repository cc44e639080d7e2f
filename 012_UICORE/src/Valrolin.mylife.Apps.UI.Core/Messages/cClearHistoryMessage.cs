using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>
  /// Message for clearing history
  /// </summary>
  public class cClearHistoryMessage : MvxMessage
  {
    /// <summary>
    /// Carries no data; the message type itself is the signal to clear the history.
    /// </summary>
    public cClearHistoryMessage(object poSender) : base(poSender) { }
  }
}
