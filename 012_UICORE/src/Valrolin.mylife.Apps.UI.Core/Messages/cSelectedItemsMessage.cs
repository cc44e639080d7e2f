using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  using Valrolin.mylife.Apps.UI.Core.Models;

  /// <summary>Messages to hide or show selected items</summary>
  public class cSelectedItemsMessage : MvxMessage
  {
    /// <summary>Gets the markers.</summary>
    /// <value>List of Markers</value>
    public List<cMarker> Markers { get; private set; }

    /// <summary>Initializes a new instance of the <see cref="cSelectedItemsMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="markers">The markers.</param>
    public cSelectedItemsMessage(object sender, List<cMarker> markers) : base(sender)
    {
      // Kept by reference, so receivers see the sender's list itself, including any changes made
      // after sending.
      Markers = markers;
    }
  }
}
