using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message that the Refreshbutton at the BG chart was clicked. By receiving this message the chartsviewmodel will know that the data have to be synchronized</summary>
  public class cDayChartRefreshMessage : MvxMessage
  {

    /// <summary>Initializes a new instance of the <see cref="cDayChartRefreshMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    public cDayChartRefreshMessage(object sender) : base(sender) { }
  }
}
