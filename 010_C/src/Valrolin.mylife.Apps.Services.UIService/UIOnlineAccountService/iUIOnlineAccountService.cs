/*
 * Defines two enums with fixed integer values: eLoginState records how a login attempt ended, and
 * eAutomaticSyncResult records how an automatic synchronization run ended or why it did not run.
 */
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
	#region Enums

	public enum eLoginState
	{
		Cancel = 0,
		FailedSendPatient = 1,
		FailedSync = 2,
		Succesful = 3,
		LoginWithoutPatient = 4,
		FailedBecausePatientAlreadyExistsOnOtherProfile = 5,
		LockedByAnotherIoTApp = 6, // UI core (012): states the SOAP cloud's login never gives
		Disconnected = 7,
		Scheduled = 8,
	}

	/// <summary>
	/// Zero is SuccessfullySynchronized, so a default-initialized value of this enum reads as
	/// success.
	/// </summary>
	public enum eAutomaticSyncResult
	{
		SuccessfullySynchronized = 0,
		NotConnected = 1,
		SyncNotNeededBecauseTimespan = 2,
		AutomaticSyncDisabled = 3,
		NoWiFi = 4,
		SyncCurrentlyRunning = 5,
		SyncInterrupted = 6,
		CorruptedEventData = 7,
		CommonSyncError = 8,
		NoOnlineId = 9
	}

	#endregion
}
