using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>Message that a menu icon was clicked</summary>
  public class cMenuNavigationChangedMessage : MvxMessage
  {
    /// <summary>The view model type you want to navigate to after the message comes. This is determined by the sender /
    /// source of this message</summary>
    public Type NavigateToViewModelType { get; }

    /// <summary>Initializes a new instance of the <see cref="cMenuNavigationChangedMessage"/> class.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="navigateToViewModelType">View Model type you want to navigate to.</param>
    public cMenuNavigationChangedMessage(object sender, Type navigateToViewModelType) : base(sender)
    {
      // The type is not checked here. Receivers navigating to it rely on the sender passing a view
      // model type, and null is stored as given.
      NavigateToViewModelType = navigateToViewModelType;
    }
  }
}
