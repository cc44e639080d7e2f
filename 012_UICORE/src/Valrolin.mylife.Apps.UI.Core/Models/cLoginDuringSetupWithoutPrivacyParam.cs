using System;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
  /// <summary>
  /// Parameter containing which user in which profile has to be logged back in
  /// </summary>
  public class cLoginDuringSetupWithoutPrivacyParam
  {
    /// <summary>Initializes a new instance of the <see cref="cLoginDuringSetupWithoutPrivacyParam" /> class.</summary>
    /// <param name="ptProfileID">The pt profile identifier.</param>
    /// <param name="ptPatientID">The pt patient identifier.</param>
    /// <param name="ptLogin">The pt login.</param>
    /// <param name="pbGoBackOnCancel">if set to <c>true</c> [pb go back on cancel].</param>
    /// <param name="pbFromLoginView">if set to <c>true</c> [pb from login view].</param>
    public cLoginDuringSetupWithoutPrivacyParam(string ptProfileID, string ptPatientID, string ptLogin, Boolean pbGoBackOnCancel, Boolean pbFromLoginView)
    {
      // All values are stored as given. The identifiers are plain strings and are neither parsed
      // nor validated here, so empty or null values reach the receiving workflow unchanged.
      this.ProfileID = ptProfileID;
      this.PatientID = ptPatientID;
      this.Login = ptLogin;
      // GoBackOnCancel and FromLoginView are independent flags. Both are set from the arguments,
      // and every property stays writable afterwards.
      this.GoBackOnCancel = pbGoBackOnCancel;
      this.FromLoginView = pbFromLoginView;
    }

    /// <summary>Gets or sets the profile identifier. Used to determine in which profile the user has to be logged back into</summary>
    public String ProfileID { get; set; }

    /// <summary>Gets or sets the patient identifier.</summary>
    public String PatientID { get; set; }

    /// <summary>Gets or sets the login. Used to determine which user has to be logged in again</summary>
    public String Login { get; set; }

    /// <summary>Gets or sets a value indicating whether param package [go back on cancel]. In case the workflow gets cancelled
    /// this package is used to work back to its original start point</summary>
    public Boolean GoBackOnCancel { get; set; }

    /// <summary>Gets or sets a value indicating whether [from login view].</summary>
    public Boolean FromLoginView { get; set; }
  }
}
