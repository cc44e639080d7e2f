/*
 * Gives the result, button and icon choices for message boxes shown during import.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public enum eMessageBoxResult
    {
        None = 0,
        OK,
        Cancel,
        /// <summary>
        /// No follows on as 7.
        /// </summary>
        Yes = 6,
        No
    }

    public enum eMessageBoxButton
    {
        OK,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum eMessageBoxImage
    {
        None = 0,

        /// <summary>
        /// Names that share a value are aliases and cannot be told apart at run time.
        /// </summary>
        Error = 16,
        Hand = 16,
        Stop = 16,

        Question = 32,

        Exclamation = 48,
        Warning = 48,

        Information = 64,
        Asterisk = 64
    }
}
