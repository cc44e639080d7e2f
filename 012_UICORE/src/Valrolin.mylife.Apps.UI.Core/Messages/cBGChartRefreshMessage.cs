using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message for BG Chart</summary>
  public class cBGChartRefreshMessage : MvxMessage
  {
    /// <summary>Initializes a new instance of the <see cref="cBGChartRefreshMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    public cBGChartRefreshMessage(object sender, bool pbForceReloadNow = false) : base(sender) { }
  }
}
