using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message for the refreshing of the HistoryView when the initialisation is finished.</summary>
  public class cInitFinishedMessage : MvxMessage
  {
    /// <summary>Initializes a new instance of the <see cref="cInitFinishedMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    public cInitFinishedMessage(object sender) : base(sender)
    {

    }
  }
}
