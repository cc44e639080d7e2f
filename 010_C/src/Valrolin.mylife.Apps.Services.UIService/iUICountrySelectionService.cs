using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Country selection is held per app profile, which is why most calls take an AppProfile Guid.
    /// The new-account path receives the country from the caller, while the existing-account path
    /// takes only the login and has to obtain the country itself. ResetCountrySelectionAsync may be
    /// called without an argument because its Guid parameter has a default.
    /// </summary>
    public interface iUICountrySelectionService
    {
        /// <summary>
        /// Called when a new account is being created and will return true if a country can be filled in.
        /// </summary>
        /// <returns>True: CountryCode can be filled in with an exception.<br>
        /// False: No new country can be filled in because wrong country/language.</br></returns>
        Task<bool> TrySelectCountryForNewAccountAsync(string ptLogin, string ptCountry, System.Guid piAppProfileId);

        /// <summary>
        /// Check if [user] [exists].
        /// </summary>
        /// <param name="ptLogin">The login.</param>
        /// <returns></returns>
        Task<bool> UserExistsAsync(string ptLogin);

        /// <summary>
        /// Called when a existing account is being logged into and will return true if a country can be read.
        /// </summary>
        /// <returns>True: CountryCode can be read out of the UD.<br>
        /// False: No country code could be read because wrong country/language.</br></returns>
        Task<bool> TrySelectCountryForExistingAccountAsync(string ptLogin, System.Guid piAppProfileId);

        /// <summary>
        /// Retrieves the currently stores country selection.
        /// </summary>
        /// <param name="piAppProfileId">The AppProfile Id.</param>
        /// <returns>The country string or an empty string.</returns>
        Task<string> SelectedCountryAsync(System.Guid piAppProfileId);

        /// <summary>
        /// Resets a country that may have been selected.
        /// </summary>
        Task ResetCountrySelectionAsync(Guid piAppProfileId = new Guid());

        /// <summary>
        /// Switches the profile.
        /// </summary>
        /// <param name="piAppProfileId">The application profile identifier.</param>
        /// <returns></returns>
        Task SwitchProfile(System.Guid piAppProfileId);
    }
}
