/*
 * Names possible causes of a cloud service failure as enum values numbered from zero in
 * declaration order.
 */
namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    public enum eCause
    {
        /// <summary>
        /// Being first, Unknown is zero, the value an unset eCause field holds.
        /// </summary>
        Unknown,
        Err_NoSuchAccount,
        Err_AuthenticationFailure,
        Err_CountryNotAccepted,
        Err_FieldValueNotAllowed,
        Err_FieldCanNotBeEmpty,
        Err_PasswordNotAccordingToPolicy,
        Err_LoginAlreadyExisting,
        Err_NoSuchVersion,
        BlockedVersion,
        Err_SurgeryNotPermittedPlatform,
        NoSuchAuchToken,
        WrongCredentials,
        Client,
        Authorization
    }
}
