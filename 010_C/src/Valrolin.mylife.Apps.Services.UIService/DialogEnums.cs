/*
 * Defines the choice values that dialogs and notifications return or take, such as which profile
 * to keep, whether to rate the app, which pen values to save and how long a toast shows.
 */
namespace Valrolin.mylife.Apps.Services.UIService
{
    public enum ChooseOnlineOrLocalProfileToKeep
    {
        Online = 0,
        Local = 1,
        Cancel = 2,
    }

    public enum ChooseRateApp
    {
        Positive = 0,
        Negative = 1,
    }

    public enum MessageButtonColor
    {
        Green = 0,
        Red = 1,
        Grey = 2,
    }

    public enum MessageDialogIcon
    {
        None = 0,
        QuestionMark = 1,
        ExclamationMark = 2,
        Warning = 3,
        Info = 4, // UI core (012)
        Error = 5, // UI core (012)
    }

    /// <summary>
    /// Returned by AreYouGoingToApplyBolusNowAsync in iUIDialogService to say whether all entered
    /// values, only carbs and blood glucose, or nothing is saved.
    /// </summary>
    public enum PenUserValuesToSave
    {
        All = 0,
        CarbsAndBGOnly = 1,
        None = 2,
    }

    public enum ToastDuration
    {
        /// <summary>
        /// Long is 0, so default(ToastDuration) is Long, while ToastNotification's optional
        /// parameter defaults to Short.
        /// </summary>
        Long = 0,
        Short = 1,
    }

    public enum eNotLoggedInOptions
    {
        Login = 0,
        CreateAccount = 1,
        Cancel = 2,
    }

    public enum eWantToReadoutGarvodorAction
    {
        YES = 0,
        NO = 1,
        CANCEL = 2,
    }

    public enum eGarvoDorConnectToBolusCalcResult
    {
        Connect = 0,
        SkipConnect = 1,
        Cancel = 2,
    }
}
