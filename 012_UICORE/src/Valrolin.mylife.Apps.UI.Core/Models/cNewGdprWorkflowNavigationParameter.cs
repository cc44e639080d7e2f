using System;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    /// <summary>
    /// Parameter Package for the mylife GDPR View Step1/Step2 part of the app
    /// </summary>
    public class cNewGdprWorkflowNavigationParameter
    {
      /// <summary>Initializes a new instance of the <see cref="cNewGdprWorkflowNavigationParameter" /> class.</summary>
      /// <param name="pIsFirstLaunch">if set to <c>true</c> [p is first launch].</param>
      /// <param name="pIsFromLogin">if set to <c>true</c> [p is from login].</param>
      /// <param name="pbGoBackOnCancel">if set to <c>true</c> [pb go back on cancel].</param>
      /// <param name="poLoginDuringSetupWithoutPrivacy">The login during setup without privacy.</param>
      public cNewGdprWorkflowNavigationParameter(Boolean pIsFirstLaunch, Boolean pIsFromLogin, Boolean pbGoBackOnCancel, cLoginDuringSetupWithoutPrivacyParam poLoginDuringSetupWithoutPrivacy)
      {
        // The flags are copied as given. Nothing here checks that a combination such as first
        // launch together with from login makes sense.
        this.IsFirstLaunch = pIsFirstLaunch;
        this.FromLogin = pIsFromLogin;
        this.GoBackOnCancel = pbGoBackOnCancel;
        // May be null. The nested parameter is kept by reference, so changes made through either
        // object are shared.
        this.LoginDuringSetupWithoutPrivacy = poLoginDuringSetupWithoutPrivacy;
      }

      /// <summary>Gets or sets a value indicating whether this instance is from first launch.</summary>
      public Boolean IsFirstLaunch { get; set; }

      /// <summary>Gets or sets a value indicating whether this instance is from login.</summary>
      public Boolean FromLogin { get; set; }

      /// <summary>Gets or sets a value indicating whether param package [go back on cancel].</summary>
      public Boolean GoBackOnCancel { get; set; }

      /// <summary>Gets or sets the login during setup without privacy. Parameters to log back in no user if he/she cancels the workflow</summary>
      public cLoginDuringSetupWithoutPrivacyParam LoginDuringSetupWithoutPrivacy { get; set; }
    }
}
