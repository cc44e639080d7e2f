using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary> Message to indicate the daychart and the other statistics charts have to be refreshed </summary>
  public class cRefreshStatisticsChartsMessage : MvxMessage
  {

    /// <summary>
    /// ReloadNow tells receivers whether to refresh immediately. The flag stays settable after the
    /// message is built.
    /// </summary>
    public cRefreshStatisticsChartsMessage(object sender, bool pbReloadNow) : base(sender)
    {
      ReloadNow = pbReloadNow;
    }

    /// <summary>Gets or sets a value indicating whether to reload the chart now.</summary>
    /// <value>
    /// <c>true</c> if [reload now]; otherwise, <c>false</c>.
    /// </value>
    public bool ReloadNow { get; set; }
  }
}
