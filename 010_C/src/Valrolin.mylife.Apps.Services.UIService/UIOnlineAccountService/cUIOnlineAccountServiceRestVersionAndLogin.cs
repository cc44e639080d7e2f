/*
 * Wraps cloud calls for the online account: checking for an app update, checking whether this
 * version is blocked, syncing the distributor catalog into local storage, and logging in while
 * matching the cloud patient against the local one. Each method catches the cloud service's
 * execution and technical exceptions, logs them through moLoggingService and returns a fallback
 * result instead of throwing. Distributor sync is gated by the app-parameter service, which is
 * given the time of each attempt and how long to wait before the next one. Login reports its
 * outcome through message dialogs and returns an eLoginState.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common.Constants.AppParameter;
using Valrolin.mylife.Apps.Services.Common.Enums;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Returns true only when the cloud answers with a non-null update DTO. The two cloud
        /// exception types are logged and mapped to false; any other exception propagates to the
        /// caller.
        /// </summary>
        public async Task<bool> CheckAndUpdateOnlineModelAsync()
        {
            try
            {
                cApplicationUpdateDTO loApplicationUpdateDTO = await moCloudService.CheckForUpdate(cCommon.DEFAULT_LOCALE);
                return loApplicationUpdateDTO != null;
            }
            catch (cCloudServiceExecutionException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
            catch (cTechnicalException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
        }

        /// <summary>
        /// A failing cloud call reports the version as not blocked, so an unreachable server never
        /// stops the app on this check.
        /// </summary>
        public async Task<bool> IsVersionBlockedInCloud()
        {
            try
            {
                return await moCloudService.IsVersionBlocked(cCommon.DEFAULT_LOCALE);
            }
            catch (cCloudServiceExecutionException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
            catch (cTechnicalException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
        }

        public async Task GetOnlineDistributors()
        {
            cDistributorRepository loDistributorRepository = new cDistributorRepository(moStorageService);
            cValrolinDistributorDTO[] laDistributors;
            int liRetryAfterTime;

            // Fetched outside the try blocks, so a failure to get the server time reaches the
            // caller and nothing is recorded. The same timestamp is used for the sync check and
            // for every parameter write below.
            DateTime ldCurrentUtcTime = await moCloudService.GetUtcTime();

            if (await moAppParaService.MustSychroniseAppCatalogAsync(eAppModelCatalog.Distributor, ldCurrentUtcTime))
            {
                try
                {
                    laDistributors = await moCloudService.GetDistributors(cCommon.DEFAULT_LOCALE);
                }
                catch (cCloudServiceExecutionException loException)
                {
                    // On failure the default retry interval is stored with the attempt time before
                    // logging, so the next sync check can hold off. The null array skips the save
                    // block below.
                    laDistributors = null;
                    liRetryAfterTime = cAppParameterConstants.SERVER_RETRY_AFTER_TIME_APP_CATALOG_DEFAULT;
                    await moAppParaService.SetAppCatalogParameterAsync(eAppModelCatalog.Distributor, ldCurrentUtcTime, liRetryAfterTime);
                    await moLoggingService.LogException(this, loException);
                }
                catch (cTechnicalException loException)
                {
                    laDistributors = null;
                    liRetryAfterTime = cAppParameterConstants.SERVER_RETRY_AFTER_TIME_APP_CATALOG_DEFAULT;
                    await moAppParaService.SetAppCatalogParameterAsync(eAppModelCatalog.Distributor, ldCurrentUtcTime, liRetryAfterTime);
                    await moLoggingService.LogException(this, loException);
                }

                if (laDistributors != null)
                {
                    // Distributors are saved one at a time. If a save throws, the remaining ones
                    // are not saved and the retry parameter below is not written.
                    foreach (cValrolinDistributorDTO loDistributor in laDistributors)
                    {
                        await loDistributorRepository.LoadFromDTOAndSave(loDistributor);
                    }

                    // An empty array still reaches this point, so the attempt is recorded with the
                    // server's retry-after value even when nothing was saved.
                    liRetryAfterTime = await moCloudService.GetRetryAfterHeader();
                    await moAppParaService.SetAppCatalogParameterAsync(eAppModelCatalog.Distributor, ldCurrentUtcTime, liRetryAfterTime);
                }
            }
        }

        public async Task<eLoginState> LoginToOnlineAccount(string ptLogin, string ptPassword, Guid piAppProfileId, cPatient poPatientProfile)
        {
            eLoginState leLoginResult;
            System.Nullable<Guid> liOnlinePatientId;
            Guid liLocalPatientId;
            Guid liOnlineProfileId;
            string lsErrMessage = null;

            Exception exception = null;

            try
            {
                // Read inside the try, so a null profile lands in the generic catch and is
                // rethrown at the end of the method.
                liLocalPatientId = poPatientProfile.Id;

                bool lbFoundCountrySelection = await moCountrySelectionService.TrySelectCountryForExistingAccountAsync(ptLogin, piAppProfileId);

                // When no country selection is found for this login, the cloud is never asked for
                // a patient and the login ends in LoginWithoutPatient.
                if (!lbFoundCountrySelection)
                {
                    await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                        MylifeTranslation.Err_NoPatientInCloudProfile,
                        MessageDialogIcon.ExclamationMark,
                        MylifeTranslation.UI_OK, MessageButtonColor.Grey));

                    leLoginResult = eLoginState.LoginWithoutPatient;
                }
                else
                {
                    liOnlinePatientId = await moCloudService.GetOnlinePatientId(ptLogin, ptPassword);

                    // Both null and Guid.Empty count as no patient online.
                    if (liOnlinePatientId == null || liOnlinePatientId == Guid.Empty)
                    {
                        // First time login, app will create patientProfile after login
                        await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                            MylifeTranslation.Err_NoPatientInCloudProfile,
                            MessageDialogIcon.ExclamationMark,
                            MylifeTranslation.UI_OK, MessageButtonColor.Grey));

                        leLoginResult = eLoginState.LoginWithoutPatient;
                    }
                    else
                    {
                        // there exists a patient profile in OnlineMyLife, try to download it
                        liOnlineProfileId = (Guid)liOnlinePatientId;

                        // Downloaded before the profile check so that its name can go into the
                        // conflict message.
                        cPatientDTO loPatientDTO = await this.moCloudService.GetPatient(liOnlineProfileId, ptLogin, ptPassword);

                        bool lbIsPatientExisting = await CheckForDifferentExistingPatient(liLocalPatientId, liOnlineProfileId);

                        // A false result from CheckForDifferentExistingPatient blocks the login,
                        // and the patient's display name is inserted into the message.
                        if (lbIsPatientExisting == false)
                        {
                            string lsPatient = GetDisplayName(loPatientDTO);

                            string lsErrMessageAlreadyExistsOnOtherProfile = string.Format(MylifeTranslation.Err_LoginImpossiblePatientExists, lsPatient);
                            await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                                lsErrMessageAlreadyExistsOnOtherProfile,
                                MessageDialogIcon.ExclamationMark,
                                MylifeTranslation.UI_OK, MessageButtonColor.Grey));
                            leLoginResult = eLoginState.FailedBecausePatientAlreadyExistsOnOtherProfile;
                        }
                        else
                        {
                            // Abort login and display message of not matching profiles
                            string lsLocalEmail;
                            string lsOnlineEmail;
                            // Null emails become empty strings, so null on one side and "" on the
                            // other still match.
                            lsLocalEmail = loPatientDTO.EmailAddress ?? "";
                            lsOnlineEmail = poPatientProfile.EmailAddress ?? "";

                            // Names and emails compare ordinally ignoring case, so "anna" matches
                            // "ANNA". Birth dates compare only their date parts, so 1980-05-01
                            // 14:00 and 1980-05-01 00:00 match. Both dates missing passes, and
                            // exactly one missing fails.
                            if (!loPatientDTO.FirstName.Equals(poPatientProfile.FirstName, StringComparison.OrdinalIgnoreCase)
                                ||
                                !loPatientDTO.LastName.Equals(poPatientProfile.LastName, StringComparison.OrdinalIgnoreCase)
                                ||
                                (loPatientDTO.DateOfBirth != null && poPatientProfile.DateOfBirthLocalDate != null && loPatientDTO.DateOfBirth.Value.Date != ((DateTime)poPatientProfile.DateOfBirthLocalDate).Date)
                                ||
                                (loPatientDTO.DateOfBirth == null && poPatientProfile.DateOfBirthLocalDate != null)
                                ||
                                (loPatientDTO.DateOfBirth != null && poPatientProfile.DateOfBirthLocalDate == null)
                                ||
                                !lsLocalEmail.Equals(lsOnlineEmail, StringComparison.OrdinalIgnoreCase))
                            {
                                await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                                    MylifeTranslation.Err_ProfilesDoNotMatchBlockedLogin,
                                    MessageDialogIcon.Warning,
                                    MylifeTranslation.UI_OK, MessageButtonColor.Grey));
                                leLoginResult = eLoginState.FailedSendPatient;
                            }
                            else
                            {
                                leLoginResult = eLoginState.Succesful;
                            }
                        }
                    }
                }
            }
            catch (cCloudServiceExecutionException loException)
            {
                await moLoggingService.LogException(this, loException);
                // The cloud's own message is shown to the user; technical faults below get a fixed
                // connection-failed text instead.
                lsErrMessage = loException.Message;
                leLoginResult = eLoginState.FailedSendPatient;
            }
            catch (cTechnicalException loException)
            {
                await moLoggingService.LogException(this, loException);
                lsErrMessage = MylifeTranslation.ERR_CloudConnectionFailed;
                leLoginResult = eLoginState.FailedSendPatient;
            }
            catch (Exception ex)
            {
                // Any other exception is held without a dialog and rethrown once the method
                // reaches its end.
                exception = ex;
                lsErrMessage = null;
                leLoginResult = eLoginState.FailedSendPatient;
            }

            // Placed after the try so one dialog covers both cloud exception kinds. The generic
            // case leaves the message null and skips it.
            if (!String.IsNullOrWhiteSpace(lsErrMessage))
            {
                await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                    lsErrMessage,
                    MessageDialogIcon.ExclamationMark,
                    MylifeTranslation.UI_OK, MessageButtonColor.Grey));
            }

            if (exception != null)
            {
                // ExceptionDispatchInfo keeps the original stack trace when rethrowing; the return
                // below is reached only when nothing was captured.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
            }

            return leLoginResult;
        }
    }
}
