using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message to indicate that the Settings were changed.</summary>
  public class cGeneralSettingsChangedMessage : MvxMessage
  {
    /// <summary>Initializes a new instance of the <see cref="cGeneralSettingsChangedMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="newSettings">contains the setting which should be changed.</param>
    public cGeneralSettingsChangedMessage(object sender, cSettings newSettings) : base(sender)
    {
      // Stored as given, without a copy or null check, so receivers get the same settings instance
      // the sender passed.
      NewSettings = newSettings;
    }
    public cSettings NewSettings { get; }
  }
}
