/*
 * Carries the data gathered during account creation from one screen to the next: ids as strings,
 * names, email, country, password and a setup flag. The parameterless constructor leaves every
 * string null and IsSetup false.
 */
namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cAccountCreationNavigationParameter
    {
        public cAccountCreationNavigationParameter() {}

        public cAccountCreationNavigationParameter(string ptProfileId, string ptPatientId, string ptFirstName,
            string ptLastName, string ptEmail, string ptCountry, string ptPassword, bool pbIsSetup)
        {
            this.ProfileId = ptProfileId;
            // The patient id is stored in the property named PatientIt.
            this.PatientIt = ptPatientId;
            this.FirstName = ptFirstName;
            this.LastName = ptLastName;
            this.Email = ptEmail;
            this.Country = ptCountry;
            this.Password = ptPassword;
            IsSetup = pbIsSetup;
        }

        public bool IsSetup { get; set; }
        public string ProfileId { get; set; }
        public string PatientIt { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
        public string Password { get; set; }
    }
}
