// Stand-in mylife cloud: the UserLocation service (IUserLocationService): which country (and so which server) a login
// belongs to, kept in locations.json; the countries come from settings.json, each served by this server itself.
using System;
using System.Linq;
using Valrolin.mylife.Apps.Services.Cloud.DTO;

namespace Valrolin.mylife.CloudServer
{
    public class cMobileUserLocationService
    {
        private readonly cCloudState moState;

        public cMobileUserLocationService(cCloudState poState)
        {
            moState = poState;
        }

        public bool UserExists(string login)
        {
            return moState.Locations.ContainsKey(login ?? "");
        }

        public string GetUserServer(string login)
        {
            return UserExists(login) ? moState.Url : null;
        }

        /// <summary>The user with its country, or JSON null for a login nobody registered.</summary>
        public string GetUser(string login)
        {
            cUserDTO loUser;
            if (moState.Locations.TryGetValue(login ?? "", out loUser))
                loUser.Country = moState.Country(loUser.Country.IsoAlpha);
            return Newtonsoft.Json.JsonConvert.SerializeObject(loUser);
        }

        public bool AddUser(string login, string country)
        {
            var loCountry = moState.Country(country);
            if (loCountry == null)
                throw new cSoapFault("Err_CountryNotAccepted", "country not accepted: " + country);
            if (UserExists(login))
                return false;
            moState.Locations[login] = new cUserDTO { Id = Guid.NewGuid().ToString(), Login = login, Country = loCountry };
            moState.Save("locations.json", moState.Locations);
            return true;
        }

        /// <summary>The country by ISO code or name, or JSON null for one the server doesn't serve.</summary>
        public string GetCountry(string country)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(moState.Country(country));
        }

        public void DeleteUser(string id)
        {
            foreach (var ltLogin in moState.Locations.Where(l => l.Value.Id == id).Select(l => l.Key).ToList())
                moState.Locations.Remove(ltLogin);
            moState.Save("locations.json", moState.Locations);
        }
    }
}
