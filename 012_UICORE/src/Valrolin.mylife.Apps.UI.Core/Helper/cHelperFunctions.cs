using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService;

namespace Valrolin.mylife.Apps.UI.Core.Helper
{
  /// <summary>
  ///   Helper methods for UI independent code
  /// </summary>
  public class cHelperFunctions
  {
    private const string lemailPattert = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

    /// <summary>Emails the address is valid.</summary>
    /// <param name="ptEmailAddress">The pt email address.</param>
    /// <param name="pbEmtyAddressAllowed">if set to <c>true</c> [pb empty address allowed].</param>
    public static bool EmailAddressIsValid(string ptEmailAddress, bool pbEmtyAddressAllowed = true)
    {
      // Null, empty or whitespace-only input never reaches the pattern. The flag alone decides,
      // and by default such input is accepted.
      if (string.IsNullOrWhiteSpace(ptEmailAddress))
      {
        return pbEmtyAddressAllowed;
      }

      return Regex.IsMatch(ptEmailAddress, lemailPattert);
    }

    /// <summary>
    /// Displayes to the user an error message if the automatically
    /// background synchronization failed
    /// </summary>
    /// <param name="poSyncResult">The object containing the result of the background update</param>
    /// <param name="poDialogService">The dialog service to show the message</param>
    /// <returns>the awaitable task</returns>
    public static async Task DisplayeAutomationErrorHandling(eAutomaticSyncResult poSyncResult, iUIDialogService poDialogService)
    {
      String ltMessage = "";

      // Success only shows a short toast. ltMessage stays empty, so no dialog follows.
      if(poSyncResult == eAutomaticSyncResult.SuccessfullySynchronized)
      {
        poDialogService.ToastNotification(MylifeTranslation.Msg_AutomaticSyncSuccessfull, ToastDuration.Short);
      }
      else if ( poSyncResult == eAutomaticSyncResult.CorruptedEventData)
      {
        ltMessage = MylifeTranslation.Err_AutomaticSyncDataCorrupted;
      }
      else if (poSyncResult == eAutomaticSyncResult.NotConnected)
      {
        ltMessage = MylifeTranslation.ERR_AutomaticSyncTimeout;
      }
      else if (poSyncResult == eAutomaticSyncResult.CommonSyncError)
      {
        ltMessage = MylifeTranslation.Err_AutoSyncCommonSyncError;
      }

      // Results not listed above leave the message empty and show nothing.
      if (!String.IsNullOrWhiteSpace(ltMessage))
      {
        await poDialogService.MessageDialogAsync(new cMessageDialogModel(ltMessage, MessageDialogIcon.Info, MylifeTranslation.UI_Close, MessageButtonColor.Grey));
      }
    }
  }
}
