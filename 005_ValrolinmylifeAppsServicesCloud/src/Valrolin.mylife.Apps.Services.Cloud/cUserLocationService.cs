/*
 * Offers user lookup, user registration and country lookup through a proxy built from one URL.
 * Each proxy call runs through RunWebMethod from the base class. The user and country lookups
 * return JSON strings that are deserialized into DTOs.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Proxy;

namespace Valrolin.mylife.Apps.Services.Cloud
{
    public class cUserLocationService : aBaseService
    {

        private cUserLocationServiceProxy moUserLocationServiceProxy;

        public cUserLocationService(string poCountrySelectorUrl)
        {
            this.moUserLocationServiceProxy = new cUserLocationServiceProxy(poCountrySelectorUrl);
        }

        public async Task<bool> UserExistsAsync(string poUser)
        {
            // The proxy's boolean result is returned unchanged.
            return await RunWebMethod(() => this.moUserLocationServiceProxy.UserExistsAsync(poUser));
        }

        public async Task<cUserDTO> GetUserAsync(string poUser)
        {
            return await RunWebMethod(async () =>
            {
                String lcUser = await this.moUserLocationServiceProxy.GetUserAsync(poUser);
                // Deserialization runs inside the lambda, so it happens within RunWebMethod
                // together with the web call.
                return lcUser.JsonDeserialize<cUserDTO>() as cUserDTO;
            });
        }

        public async Task<bool> AddUserAsync(string poUser, string poCountry)
        {
            // The user and country strings are passed to the proxy as given, with no checks here.
            return await RunWebMethod(() => this.moUserLocationServiceProxy.AddUserAsync(poUser, poCountry));
        }

        public async Task<cCountryDTO> GetCountryAsync(string poCountry)
        {
            return await RunWebMethod(async () =>
            {
                String lcCountry = await this.moUserLocationServiceProxy.GetCountryAsync(poCountry);
                // Follows the same pattern as GetUserAsync: a JSON string from the proxy is
                // deserialized into cCountryDTO inside RunWebMethod.
                return lcCountry.JsonDeserialize<cCountryDTO>() as cCountryDTO;
            });
        }
    }
}
