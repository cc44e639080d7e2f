using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message for Insulin Chart</summary>
  public class cInsulinChartRefreshMessage : MvxMessage
  {
    /// <summary>Initializes a new instance of the <see cref="cInsulinChartRefreshMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    public cInsulinChartRefreshMessage(object sender, bool pbReloadNow = false) : base(sender) { ReloadNow = pbReloadNow; }

    /// <summary>Gets or sets a value indicating whether to reload the chart now.</summary>
    /// <value>
    /// <c>true</c> if [reload now]; otherwise, <c>false</c>.
    /// </value>
    public bool ReloadNow { get; set; }
  }
}
