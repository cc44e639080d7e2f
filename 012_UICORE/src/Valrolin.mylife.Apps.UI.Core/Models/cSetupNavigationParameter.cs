/*
 * Carries setup and login state between screens: profile and patient ids as strings, other
 * information, an account creation password, a login name and login flags. Each constructor fills
 * a different subset, and fields it skips stay null or false. StayLoggedIn and WasInSetupMode can
 * only be set by the eight-argument constructor. The copy constructor copies just the ids,
 * OtherInformation and AccountCreationPassword, so a copy has Login null and LoginDirectly,
 * StayLoggedIn and WasInSetupMode false.
 */
namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cSetupNavigationParameter
    {
        public string ProfileId { get; set; }
        public string PatientId { get; set; }
        public string OtherInformation { get; set; }
        public string AccountCreationPassword { get; set; }
        /// <summary>
        /// Starts false for every constructor; only the eight-argument one sets it from a
        /// parameter.
        /// </summary>
        public bool LoginDirectly { get; set; } = false;
        public string Login { get; set; }
        public bool StayLoggedIn { get; private set; }
        public bool WasInSetupMode { get; private set; }

        public cSetupNavigationParameter() { }

        public cSetupNavigationParameter(string ptProfileId, string ptPatientId)
        {
            this.PatientId = ptPatientId;
            this.ProfileId = ptProfileId;
            this.LoginDirectly = false;
        }

        public cSetupNavigationParameter(string ptProfileId, string ptPatientId, string ptOtherInfo, string ptAccountCreationPassword, bool pbStayLoggedIn, string ptLogin, bool pbLoginDirectly, bool pbWasInSetupMode)
        {
            this.PatientId = ptPatientId;
            this.ProfileId = ptProfileId;
            this.OtherInformation = ptOtherInfo;
            this.AccountCreationPassword = ptAccountCreationPassword;
            this.StayLoggedIn = pbStayLoggedIn;
            this.Login = ptLogin;
            this.LoginDirectly = pbLoginDirectly;
            this.WasInSetupMode = pbWasInSetupMode;
        }

        public cSetupNavigationParameter(string ptProfileId, string ptPatientId, string ptOtherInfo, string ptAccountCreationPassword)
        {
            this.PatientId = ptPatientId;
            this.ProfileId = ptProfileId;
            this.OtherInformation = ptOtherInfo;
            this.AccountCreationPassword = ptAccountCreationPassword;
        }

        /// <summary>
        /// Sets only OtherInformation; both ids stay null.
        /// </summary>
        public cSetupNavigationParameter(string ptOtherInformation)
        {
            OtherInformation = ptOtherInformation;
        }

        public cSetupNavigationParameter(cSetupNavigationParameter poClone)
        {
            this.PatientId = poClone.PatientId;
            this.ProfileId = poClone.ProfileId;
            this.OtherInformation = poClone.OtherInformation;
            this.AccountCreationPassword = poClone.AccountCreationPassword;
        }
    }
}
