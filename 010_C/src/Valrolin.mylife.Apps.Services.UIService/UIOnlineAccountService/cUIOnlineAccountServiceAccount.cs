/*
 * Provides the user-facing account operations of the online account service: logging in to an
 * existing cloud account, creating an account, changing a password and requesting a password
 * reset. Each method calls the cloud or sync layer inside a try block. Caught cloud-execution and
 * technical exceptions are logged, a message dialog reports the outcome, and the method returns a
 * status value instead of throwing. The methods do not depend on each other; they share the
 * injected dialog, logging and cloud services of the partial class.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
   public partial class cUIOnlineAccountService : iUIOnlineAccountService
   {


      /// <summary>
      /// Checks the country first and syncs only on a match. A mismatch, any sync result other than
      /// success or NoOnlineId, or any exception ends in FailedSendPatient. NoOnlineId shows its
      /// own dialog and returns LoginWithoutPatient before the shared error dialog is reached.
      /// </summary>
      public async Task<eLoginState> LoginExistingAccountAsync( string ptLogin, string ptPassword, Guid poAppProfileId, Guid poPatientIdLocal )
      {
         bool lbSendPatient = false;

         string lcError = "";

         try
         {
            var lbCountryMatches =
               await moCountrySelectionService.TrySelectCountryForExistingAccountAsync( ptLogin, poAppProfileId );

            if ( lbCountryMatches )
            {
               // The credentials are passed as delegates that return already completed tasks
               // holding the given login and password.
               eAutomaticSyncResult leResult = await StartManualSync( poPatientIdLocal, () => Task.FromResult( ptLogin ), () => Task.FromResult( ptPassword ), true );

               if ( leResult == eAutomaticSyncResult.NoOnlineId )
               {
                  await moDialogService.MessageDialogAsync( new cMessageDialogModel( MylifeTranslation.Err_NoPatientInCloudProfile, MessageDialogIcon.ExclamationMark, MylifeTranslation.UI_OK, MessageButtonColor.Grey ) );

                  return eLoginState.LoginWithoutPatient;
               }
               else if ( leResult != eAutomaticSyncResult.SuccessfullySynchronized )
               {
                  lbSendPatient = true;
               }
            }
            else lbSendPatient = true;
         }
         catch ( cCloudServiceExecutionException loException )
         {
            await moLoggingService.LogException( this, loException );

            // Cloud-execution errors show the service's own message; the two handlers below show
            // the generic connection-failure text instead.
            lcError = loException.Message;
            lbSendPatient = true;
         }
         catch ( cTechnicalException loException )
         {
            await moLoggingService.LogException( this, loException );

            lcError = MylifeTranslation.ERR_CloudConnectionFailed;
            lbSendPatient = true;
         }
         catch ( Exception loException )
         {
            await moLoggingService.LogException( this, loException );

            lcError = MylifeTranslation.ERR_CloudConnectionFailed;
            lbSendPatient = true;
         }

         // lcError is set only by the catch blocks, so this dialog appears only after an
         // exception.
         if ( !string.IsNullOrWhiteSpace( lcError ) )
         {
            await moDialogService.MessageDialogAsync( new cMessageDialogModel( lcError, MessageDialogIcon.None, MylifeTranslation.UI_OK, MessageButtonColor.Grey ) );
         }

         if ( lbSendPatient )
         {
            return eLoginState.FailedSendPatient;
         }

         return eLoginState.Succesful;
      }

      /// <summary>
      /// Builds the patient DTO and returns the cloud service's result for sending it with the new
      /// credentials. The two cloud exception types are logged and yield false; any other exception
      /// propagates to the caller.
      /// </summary>
      public async Task<bool> CreateNewAccountAsync( cPatient poPatient, string ptLogin, string ptPassword )
      {
         bool lbRet = false;

         try
         {
            var loPatientDTO = await GetPatientDTO( poPatient );

            return await moCloudService.SendPatient( loPatientDTO, ptLogin, ptPassword );

         }
         catch ( cCloudServiceExecutionException loException )
         {
            await moLoggingService.LogException( this, loException );
         }
         catch ( cTechnicalException loException )
         {
            await moLoggingService.LogException( this, loException );
         }

         return lbRet;
      }

      /// <summary>
      /// lcError holds whatever message the dialog will show, so a success text is put there as
      /// well. The dialog appears on success and on both handled failures. Any other exception type
      /// propagates without a dialog and without logging.
      /// </summary>
      public async Task<bool> ChangePasswordForAccountAsync( string ptNewPassword, string ptLanguage, string ptLogin, string ptPassword )
      {
         string lcError = "";

         bool lbPasswordChanged = false;

         try
         {
            await moCloudService.ChangePassword( ptNewPassword, ptLanguage, ptLogin, ptPassword );

            lcError = MylifeTranslation.UI_PasswordChanged;
            lbPasswordChanged = true;

         }
         catch ( cCloudServiceExecutionException loException )
         {
            lcError = loException.Message;

            // Logging here goes through cLogger rather than the injected logging service used by
            // the other methods.
            await cLogger.LogException( this, loException );
         }
         catch ( cTechnicalException loException )
         {
            lcError = MylifeTranslation.ERR_CloudConnectionFailed;

            await cLogger.LogException( this, loException );
         }

         if ( !string.IsNullOrWhiteSpace( lcError ) )
         {
            await moDialogService.MessageDialogAsync( new cMessageDialogModel( lcError, MessageDialogIcon.None, MylifeTranslation.UI_OK, MessageButtonColor.Grey ) );
         }

         return lbPasswordChanged;
      }

      /// <summary>
      /// Returns true only when ResetPassword completes without throwing. Like the password change,
      /// it shows a dialog in every handled case: a confirmation that the reset mail was sent on
      /// success, or the error text on failure.
      /// </summary>
      public async Task<bool> ResetPasswordForAccountAsync( string ptLogin, string ptLanguage )
      {
         string              lcError         = "";         

         bool                lbResetMailSend = false;
         

         try
         {
            await moCloudService.ResetPassword( ptLogin, ptLanguage );

            lcError = MylifeTranslation.MSG_ResetEmailSend;

            lbResetMailSend = true;
         }
         
         catch ( cCloudServiceExecutionException loException )
         {
            lcError = loException.Message;

            await moLoggingService.LogException( this, loException );

         }
         catch ( cTechnicalException loException )
         {
            lcError = MylifeTranslation.ERR_CloudConnectionFailed;

            await moLoggingService.LogException( this, loException );

         }

         if ( !string.IsNullOrWhiteSpace( lcError ) )
         {
            await moDialogService.MessageDialogAsync( new cMessageDialogModel( lcError, MessageDialogIcon.None, MylifeTranslation.UI_OK, MessageButtonColor.Grey ) );
         }

         return lbResetMailSend;
      }
   }
}
