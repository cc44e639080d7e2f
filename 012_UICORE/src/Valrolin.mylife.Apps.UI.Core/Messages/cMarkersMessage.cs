using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.Messages {
  /// <summary>Messagese for markers</summary>
  public class cMarkersMessage : MvxMessage {
    /// <summary>Gets the markers.</summary>
    /// <value>List of Markers</value>
    public List<cMarker> Markers { get; private set; }

    /// <summary>Initializes a new instance of the <see cref="cMarkersMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="markers">The markers.</param>
    public cMarkersMessage(object sender, List<cMarker> markers) : base(sender) {
      // The list reference is kept, not copied, so later changes the sender makes to it are
      // visible to receivers.
      Markers = markers;
    }
  }
}
