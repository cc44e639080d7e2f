using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  using Valrolin.mylife.Apps.UI.Core.Model;
  using Valrolin.mylife.Apps.UI.Core.Models;

  /// <summary>Message informing that a profile was selected.</summary>
  public class cSelectedProfileMessage : MvxMessage
  {
    /// <summary>Gets the selected profile.</summary>
    /// <value>The selected profile</value>
    public cProfile Profile { get; private set; }

    /// <summary>Initializes a new instance of the <see cref="cSelectedProfileMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="pProfile">The selected profile.</param>
    public cSelectedProfileMessage(object sender, cProfile pProfile) : base(sender)
    {
      // The selected profile is stored by reference without a null check, so a receiver sees null
      // if the sender passed none.
      Profile = pProfile;
    }
  }
}
