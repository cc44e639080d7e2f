/*
 * Registers a new online account in two steps: a country is selected for the login name and
 * profile, and only if that succeeds is the account created through the cloud service. Cloud
 * execution errors show their own message and technical errors show a connection-failed message;
 * both are logged and end with a false result. Any other exception resets the country selection
 * and is rethrown. Whenever the account ends up not created, the country selection is reset.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        public async Task<bool> RegisterAccountAsync(cNewAccountEntity ptNewAccountEntity)
        {
            var plAccountCreated = false;

            try
            {
                // If selection returns false, CreateAccount is never called, so the flag stays
                // false and the reset below runs.
                if (await moCountrySelectionService.TrySelectCountryForNewAccountAsync(ptNewAccountEntity.LoginName, ptNewAccountEntity.Country, ptNewAccountEntity.ProfileId))
                {
                    plAccountCreated = await moCloudService.CreateAccount(ptNewAccountEntity.LoginName, ptNewAccountEntity.Password, ptNewAccountEntity.Country, ptNewAccountEntity.Firstname,
                        ptNewAccountEntity.Lastname, ptNewAccountEntity.Language);
                }
            }
            catch (cCloudServiceExecutionException e)
            {
                await moLoggingService.LogException(this, e);
                // The exception's message is shown to the user as it is.
                await moDialogService.ShowInfoMessageAsync(e.Message);
            }
            catch (cTechnicalException e)
            {
                await moLoggingService.LogException(this, e);
                await moDialogService.ShowInfoMessageAsync(MylifeTranslation.ERR_CloudConnectionFailed);
            }
            catch (Exception e)
            {
                await moLoggingService.LogException(this, e);

                // Make sure to unselect country if there was a fatal error
                await moCountrySelectionService.ResetCountrySelectionAsync();
                // The reset has already run here, so the later reset is not reached on this path.
                throw;
            }

            // Otherwise account was not created - unselect country
            if (!plAccountCreated)
                await moCountrySelectionService.ResetCountrySelectionAsync();

            // True only when both country selection and account creation succeeded.
            return plAccountCreated;
        }
    }
}
