// Stand-in mylife cloud: the Account service (IMylifeAccountService): create an account (and its user location), change
// and reset the password (the mails go to the state folder's outbox/), and the terms of 2018 accepted per login.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Valrolin.mylife.CloudServer
{
    public class cAccountService
    {
        private readonly cCloudState moState;
        private readonly Random moRandom = new Random();

        public cAccountService(cCloudState poState)
        {
            moState = poState;
        }

        public bool CreateAccount(string loginName, string password, string country, string firstName, string lastName, string culture)
        {
            if (string.IsNullOrWhiteSpace(loginName) || string.IsNullOrEmpty(password) || string.IsNullOrWhiteSpace(country))
                throw new cSoapFault("Err_FieldCanNotBeEmpty", "login, password and country are needed");
            if (moState.Accounts.ContainsKey(loginName))
                throw new cSoapFault("Err_LoginAlreadyExisting", "login already exists: " + loginName);
            var loCountry = moState.Country(country);
            if (loCountry == null || !loCountry.AllowRegistration)
                throw new cSoapFault("Err_CountryNotAccepted", "country not accepted: " + country);
            cCloudState.CheckPasswordPolicy(password);

            var loAccount = new cAccount { UserId = Guid.NewGuid(), Login = loginName, PasswordHash = cCloudState.Hash(loginName, password), Country = loCountry.IsoAlpha, FirstName = firstName, LastName = lastName, Culture = culture };
            moState.Accounts[loginName] = loAccount;
            moState.SaveAccounts();
            if (!moState.Locations.ContainsKey(loginName))
                new cMobileUserLocationService(moState).AddUser(loginName, loCountry.IsoAlpha);
            return true;
        }

        public bool ChangePassword(string loginName, string newPassword, string authToken, string culture)
        {
            var loAccount = moState.AccountOf(authToken);
            if (!string.Equals(loAccount.Login, loginName, StringComparison.OrdinalIgnoreCase))
                throw new cSoapFault("Authorization", "the token is not the one of " + loginName);
            cCloudState.CheckPasswordPolicy(newPassword);
            loAccount.PasswordHash = cCloudState.Hash(loAccount.Login, newPassword);
            moState.SaveAccounts();
            moState.SendMail(loAccount.Login, "Your mylife password was changed", "Your password was changed.");
            return true;
        }

        public bool ResetPassword(string loginName, string culture)
        {
            var loAccount = moState.Account(loginName);
            string ltPassword = "Mx" + moRandom.Next(100000, 1000000) + "q";
            loAccount.PasswordHash = cCloudState.Hash(loAccount.Login, ltPassword);
            moState.SaveAccounts();
            moState.SendMail(loAccount.Login, "Your new mylife password", "Your new password: " + ltPassword);
            return true;
        }

        public bool HasAcceptedTerms2018(ObservableCollection<string> emailAddresses)
        {
            return emailAddresses.Count > 0 && emailAddresses.All(e => moState.Accounts.ContainsKey(e) && moState.Accounts[e].AcceptedTerms2018);
        }

        public void SetUserAcceptedTerms2018(ObservableCollection<string> emailAddresses)
        {
            foreach (var ltLogin in emailAddresses)
            {
                moState.Account(ltLogin).AcceptedTerms2018 = true;
            }
            moState.SaveAccounts();
        }
    }
}
