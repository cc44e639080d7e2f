/*
 * Defines the base exception for failed cloud service calls, which carries an eCause value beside
 * the message, and a static helper that turns a SOAP FaultException into the matching typed
 * subclass and throws it. The fault code's Name is compared with the string form of eCause
 * members, so server fault code names must equal the enum member names exactly. A code that
 * matches nothing falls back to the base type with eCause.Unknown and the code name inserted into
 * a localized message.
 */
using System;
using System.ServiceModel;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception for cloud service call errors
    /// </summary>
    public class cCloudServiceExecutionException : Exception
    {
        //*****************************************************************************
        /// <summary>
        /// Cause of the error
        /// </summary>
        public eCause Cause { get; set; }

        //*************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cCloudServiceExecutionException(string ptMessage)
            : this(ptMessage, eCause.Unknown)
        {         
        }

        //*************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public cCloudServiceExecutionException(string ptMessage, eCause peCause)
            : base(ptMessage)
        {
            // Cause is set here for both constructors, because the one-argument constructor routes
            // through this one with eCause.Unknown.
            Cause = peCause;
        }

        //*****************************************************************************
        /// <summary>
        /// Creates a new exception based on the fault exception and throws it.
        /// </summary>
        /// <param name="poException">Fault exception generated from soap call</param>
        public static void RethrowFaultException(FaultException poException)
        {
            cCloudServiceExecutionException loEx = null;

            // Only the fault code's Name is read, not the server's fault reason text, so callers
            // see only the localized message chosen below.
            string lcCause = poException.Code.Name;
            // string.Equals compares ordinally and case-sensitively, so a code differing only in
            // letter case falls through to the unknown branch.
            if (lcCause.Equals(eCause.Err_AuthenticationFailure.ToString()))
            {
                loEx = new cAuthenticationFaultException(MylifeTranslation.Err_AuthenticationFailure,
                    eCause.Err_AuthenticationFailure);
            }
            else if (lcCause.Equals(eCause.Err_NoSuchAccount.ToString()))
            {
                loEx = new cAccountNotExistsException(MylifeTranslation.Err_NoSuchAccount,
                    eCause.Err_NoSuchAccount);
            }
            else if (lcCause.Equals(eCause.Err_CountryNotAccepted.ToString()))
            {
                loEx = new cCountryNotAcceptedException(MylifeTranslation.Err_CountryNotAccepted,
                    eCause.Err_CountryNotAccepted);
            }
            else if (lcCause.Equals(eCause.Err_FieldCanNotBeEmpty.ToString()))
            {
                // Two causes map to the same cFieldValidationException type, so callers that must
                // tell an empty field from a disallowed value have to read Cause rather than the
                // exception type.
                loEx = new cFieldValidationException(MylifeTranslation.Err_FieldCanNotBeEmpty,
                    eCause.Err_FieldCanNotBeEmpty);
            }
            else if (lcCause.Equals(eCause.Err_FieldValueNotAllowed.ToString()))
            {
                loEx = new cFieldValidationException(MylifeTranslation.Err_FieldValueNotAllowed,
                    eCause.Err_FieldValueNotAllowed);
            }
            else if (lcCause.Equals(eCause.Err_PasswordNotAccordingToPolicy.ToString()))
            {
                loEx = new cPasswordPolicyException(MylifeTranslation.Err_PasswordNotAccordingToPolicy,
                    eCause.Err_PasswordNotAccordingToPolicy);
            }
            else if (lcCause.Equals(eCause.Err_LoginAlreadyExisting.ToString()))
            {
                loEx = new cUsernameAlreadyExistsException(MylifeTranslation.Err_LoginAlreadyExisting,
                    eCause.Err_LoginAlreadyExisting);
            }
            else if (lcCause.Equals(eCause.Err_NoSuchVersion.ToString()))
            {
                loEx = new cVersionNotFoundException(MylifeTranslation.Err_NoSuchVersion,
                    eCause.Err_NoSuchVersion);
            }
            else if (lcCause.Equals(eCause.BlockedVersion.ToString()))
            {
                // From here the enum member names lack the Err_ prefix while their translation
                // keys keep it; only the enum name has to match the fault code.
                loEx = new BlockedVersionException(MylifeTranslation.Err_BlockedVersion,
                    eCause.BlockedVersion);
            }
            else if (lcCause.Equals(eCause.Err_SurgeryNotPermittedPlatform.ToString()))
            {
                loEx = new cSurgeryPermissionException(MylifeTranslation.Err_SurgeryNotPermittedPlatform,
                    eCause.Err_SurgeryNotPermittedPlatform);
            }
            else if (lcCause.Equals(eCause.NoSuchAuchToken.ToString()))
            {
                loEx = new NoSuchAuthTokenException(MylifeTranslation.Err_NoSuchAuchToken,
                    eCause.NoSuchAuchToken);
            }
            else if (lcCause.Equals(eCause.WrongCredentials.ToString()))
            {
                loEx = new WrongCredentialsException(MylifeTranslation.Err_WrongCredentials,
                    eCause.WrongCredentials);
            }
            else if (lcCause.Equals(eCause.Authorization.ToString()))
            {
                loEx = new AuthorizationException(MylifeTranslation.Err_Authorization,
                    eCause.Authorization);
            }
            else if (lcCause.Equals(eCause.Client.ToString()))
            {
                // A fault code named Client is reported as cTimeDifferenceException, not as a
                // generic client error.
                loEx = new cTimeDifferenceException(MylifeTranslation.Err_Client,
                    eCause.Client);
            }
            else
            {
                // Err_UnknownFault is used as a format string with the raw code name as its
                // argument; a code "Server", for example, yields that text with "Server"
                // substituted, and Cause stays Unknown.
                loEx = new cCloudServiceExecutionException(string.Format(MylifeTranslation.Err_UnknownFault, lcCause), eCause.Unknown);
            }

            // The original FaultException is not set as InnerException, and the stack trace starts
            // in this method; every branch reaches this throw, so the method never returns
            // normally.
            throw loEx;
        }
    }
}
