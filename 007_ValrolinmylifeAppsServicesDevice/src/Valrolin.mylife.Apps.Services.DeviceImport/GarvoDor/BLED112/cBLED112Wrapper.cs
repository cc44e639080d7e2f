/*
 * Static bridge from blocking managed calls to the asynchronous functions of cBLED112DLLInterface.
 * Each method hands the native call one or two cCallbackWaitHandle handlers as callbacks, blocks
 * on Wait, throws cBLED112WaitException on timeout and otherwise returns the value the callback
 * delivered. Reads go through ReadValue and writes through WriteValue, each of which pairs a
 * status callback with a data callback. Port state lives in sbPortAlreadyOpen under
 * soPortOpenLock, and discovery state lives in soDiscoveryEventCallBack under soDiscoveryLock. The
 * ThreadSafe open and close methods form one pair of entry points, and StartDiscovery with
 * StopDiscovery forms the other.
 */
using System;
using System.Runtime.InteropServices;
using Valrolin.mylife.Apps.Services.DeviceImport.Models.Messages;

namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
	public static class cBLED112Wrapper
	{
		/// <summary>
		/// Non-null from StartDiscovery until StopDiscovery and used as the marker that discovery
		/// is running; holding the delegate in a static field also keeps it reachable by the
		/// garbage collector while native code may still call it.
		/// </summary>
		private static cBLED112DLLInterface.DiscoveryEvtCallback soDiscoveryEventCallBack;
		/// <summary>
		/// Runs a read: poMethod gets a data callback and a status callback, the status wait comes
		/// first and the data wait only after it succeeds, each up to 10 seconds; either timeout
		/// throws with the status handle attached. Returns the status code and sets paResult to the
		/// received bytes.
		/// </summary>
		private static int ReadValue(out byte[] paResult, ReadMethod poMethod, eBLED112ErrorSubject peWaitSubject)
		{
			using(cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			using (cCallbackWaitHandle<byte[]> loCallbackWaitHandleData = new cCallbackWaitHandle<byte[]>())
			{
				cBLED112DLLInterface.ReadValueRspCallback loStatus = loCallbackWaitHandleStatus.Handler;
				cBLED112DLLInterface.ReadValueEvtCallback loData = (liLen, laData) =>
					{
						byte[] laBytes = new byte[liLen];
						// Copies liLen bytes from the native buffer into a managed array, so the
						// stored value does not depend on the pointer after the callback returns.
						Marshal.Copy(laData, laBytes, 0, liLen);
						loCallbackWaitHandleData.Handler(laBytes);
					};
				poMethod(loData, loStatus);
				if (!loCallbackWaitHandleStatus.Wait() || !loCallbackWaitHandleData.Wait())
				{
					throw new cBLED112WaitException(peWaitSubject, loCallbackWaitHandleStatus);
				}
				paResult = loCallbackWaitHandleData.PopLastValue();
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		/// <summary>
		/// Like ReadValue but both callbacks deliver ints; each wait throws with its own handle,
		/// and both codes come back in a cWriteCommandStatus, which counts as success only when
		/// both are zero.
		/// </summary>
		private static cWriteCommandStatus WriteValue(WriteMethod poMethod, eBLED112ErrorSubject peWaitSubject)
		{
			using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			using (cCallbackWaitHandle<int> loCallbackWaitHandleData = new cCallbackWaitHandle<int>())
			{
				cBLED112DLLInterface.WriteValueRspCallback loStatus = loCallbackWaitHandleStatus.Handler;
				cBLED112DLLInterface.WriteValueEvtCallback loData = loCallbackWaitHandleData.Handler;
				poMethod(loData, loStatus);
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(peWaitSubject, loCallbackWaitHandleStatus);
				}
				if (!loCallbackWaitHandleData.Wait())
				{
					throw new cBLED112WaitException(peWaitSubject, loCallbackWaitHandleData);
				}
				return new cWriteCommandStatus(
					loCallbackWaitHandleStatus.PopLastValue(),
					loCallbackWaitHandleData.PopLastValue()
				);
			}
		}
		public static int OpenPortAndPrepareDongleThreadSafe()
		{
			// The lock makes the check and the update one step, so two threads cannot both open
			// the port.
			lock(soPortOpenLock)
			{
				if(sbPortAlreadyOpen)
				{
	                throw new cBLED112CommandException(eBLED112ErrorSubject.PORT_ALREADY_OPEN);
				}
				int liStatus = OpenPortAndPrepareDongle();
				// Only status 0 marks the port open, so a failed open can be retried; if the wait
				// throws, the flag stays unchanged.
				sbPortAlreadyOpen = (liStatus == 0);
				return liStatus;
			}
		}
		public static void ClosePortAndReleaseThreadSafe()
		{
            lock (soPortOpenLock)
            {
				// Closing when not open does nothing, so a second call returns at once.
				if(!sbPortAlreadyOpen)
				{
					return;
				}
				ClosePortAndRelease();
				sbPortAlreadyOpen = false;
            }
		}
		public static bool IsBLED112Connected()
		{
            // Native code returns an int; only 1 counts as connected.
            return cBLED112DLLInterface.isBLED112Connected() == 1;
		}
		public static void SystemReset()
		{
            cBLED112DLLInterface.systemReset();
		}
		public static int DeleteBonding()
		{
            using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
	            cBLED112DLLInterface.DeleteBondingRspCallback loResponseCallBack = loCallbackWaitHandleStatus.Handler;
	            // A negative return means the native call failed at once, so it throws
	            // cBLED112CommandException with that code instead of waiting.
	            int liStatus = cBLED112DLLInterface.deleteBonding(loResponseCallBack);
	            if (liStatus < 0)
	            {
		            throw new cBLED112CommandException(eBLED112ErrorSubject.DELETE_BONDING_NO_MAC_ADDRESS, liStatus);
	            }
	            if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_DELETE_BONDING, loCallbackWaitHandleStatus);
				}
	            return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		public static int DeleteOtherBonding()
		{
			using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
				cBLED112DLLInterface.DeleteBondingRspCallback loResponseCallBack = loCallbackWaitHandleStatus.Handler;
				// Same pattern as DeleteBonding, with its own error subjects.
				int liStatus = cBLED112DLLInterface.deleteOtherBonding(loResponseCallBack);
				if (liStatus < 0)
				{
					throw new cBLED112CommandException(eBLED112ErrorSubject.DELETE_OTHER_BONDING, liStatus);
				}
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_DELETE_OTHER_BONDING, loCallbackWaitHandleStatus);
				}
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		/// <summary>
		/// Unlike OpenPortAndPrepareDongleThreadSafe this takes no lock and leaves
		/// sbPortAlreadyOpen untouched.
		/// </summary>
		public static int OpenPortAndPrepareDongle()
		{
            using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
	            cBLED112DLLInterface.OpenPortAndPrepareDongleCallback loResponseCallBack = loCallbackWaitHandleStatus.Handler;
				cBLED112DLLInterface.openPortAndPrepareDongle(loResponseCallBack);
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_OPEN_PORT, loCallbackWaitHandleStatus);
				}
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		public static event EventHandler<cGarvoDorDiscoveryEventArgs> Discovered;
		public static int StartDiscovery()
		{
			lock (soDiscoveryLock)
			{
				if (soDiscoveryEventCallBack != null)
				{
					throw new InvalidOperationException("StartDiscovery must not be started multiple times");
				}
				// The condition accepts only statuses of zero or below, so positive values
				// reaching the handler are neither stored nor release the wait.
				using (cCallbackWaitHandle<int> loCallbackWaitHandle = new cCallbackWaitHandle<int>(liStatus => liStatus <= 0))
				{
					cBLED112DLLInterface.DiscoveryRspCallback loResponseCallBack = loCallbackWaitHandle.Handler;
					// Each native discovery event raises Discovered with the reported serial
					// number and the fixed text "noMacAddress" as the MAC; the sender passed is
					// the response callback delegate.
					soDiscoveryEventCallBack = liSerialNum =>
					{
						// Copying the event to a local first means a handler removed between the
						// null check and the call cannot turn the call into a null dereference.
						var loHandler = Discovered;
						loHandler?.Invoke(loResponseCallBack, new cGarvoDorDiscoveryEventArgs("noMacAddress", liSerialNum));
					};
					cBLED112DLLInterface.startDiscovery(
						loResponseCallBack,
						soDiscoveryEventCallBack
					);
					// A timeout here throws but leaves soDiscoveryEventCallBack set, so
					// StartDiscovery keeps throwing until StopDiscovery runs.
					if (!loCallbackWaitHandle.Wait())
					{
						throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_START_DISCOVERY, loCallbackWaitHandle);
					}
					return loCallbackWaitHandle.PopLastValue();
				}
			}
		}
		public static void StopDiscovery()
		{
			lock (soDiscoveryLock)
			{
				try
				{
					cBLED112DLLInterface.stopDiscovery();
				}
				finally
				{
					// Cleared in finally so a failing native stop still allows a new
					// StartDiscovery.
					soDiscoveryEventCallBack = null;
				}
			}
		}
		/// <summary>
		/// No lock and no change to sbPortAlreadyOpen; ClosePortAndReleaseThreadSafe does both.
		/// </summary>
		public static void ClosePortAndRelease()
		{
			cBLED112DLLInterface.closePortAndRelease();
		}
		public static int DisconnectDevice()
		{
            using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
	            cBLED112DLLInterface.DisconnectDeviceRspCallback loResponseCallBack = loCallbackWaitHandleStatus.Handler;
				cBLED112DLLInterface.disconnectDevice(loResponseCallBack);
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_DISCONNECT_DEVICE, loCallbackWaitHandleStatus);
				}
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		public static int ConnectDevice(int piSerialNo, cBLED112DLLInterface.ConnectionStatusCallback poConnectionStatusCallback, cBLED112DLLInterface.DisconnectDeviceEvtCallback poDisconnectDeviceEvtCallback)
		{
			using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
			    cBLED112DLLInterface.ConnectDeviceRspCallback loCallback = loCallbackWaitHandleStatus.Handler;
				// The caller's connection status and disconnect callbacks go straight to native
				// code; only the response callback is waited on.
				cBLED112DLLInterface.connectDevice(piSerialNo, loCallback, poConnectionStatusCallback, poDisconnectDeviceEvtCallback);
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_CONNECT_DEVICE, loCallbackWaitHandleStatus);
				}
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		public static int EncryptConnection(cBLED112DLLInterface.PasskeyRequestCallback poPasskeyRequestCallback)
		{
			using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
				cBLED112DLLInterface.EncryptStartCallback loResponseCallBack = loCallbackWaitHandleStatus.Handler;
				cBLED112DLLInterface.encryptConnection(loResponseCallBack, poPasskeyRequestCallback);
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_ENCRYPT_CONNECTION, loCallbackWaitHandleStatus);
				}
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		/// <summary>
		/// Passes a passkey to native code without waiting for any reply.
		/// </summary>
		public static void PasskeyEntry(int piPasskey)
		{
			cBLED112DLLInterface.passkeyEntry(piPasskey);
		}
		public static int PrepareServicesAndCharacteristics()
		{
			using (cCallbackWaitHandle<int> loCallbackWaitHandleStatus = new cCallbackWaitHandle<int>())
			{
	            cBLED112DLLInterface.PrepareServicesAndCharacteristicsCallback loResponseCallBack = loCallbackWaitHandleStatus.Handler;
				cBLED112DLLInterface.prepareServicesAndCharacteristics(loResponseCallBack);
				if (!loCallbackWaitHandleStatus.Wait())
				{
					throw new cBLED112WaitException(eBLED112ErrorSubject.WAIT_FOR_PREPARE_SERVICES, loCallbackWaitHandleStatus);
				}
				return loCallbackWaitHandleStatus.PopLastValue();
			}
		}
		/// <summary>
		/// Each Get method below is ReadValue with a different native read function and wait
		/// subject.
		/// </summary>
		public static int GetSupervisorSoftwareVersion(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getSupervisorSoftwareVersion, eBLED112ErrorSubject.WAIT_FOR_GET_SUPERVISOR_SW_VERSION);
		}
		public static int GetMasterSoftwareVersion(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getMasterSoftwareVersion, eBLED112ErrorSubject.WAIT_FOR_GET_MASTER_SW_VERSION);
		}
		public static int GetSystemDate(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getSystemDate, eBLED112ErrorSubject.WAIT_FOR_GET_SYSTEM_DATE);
		}
		public static int GetSystemTime(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getSystemTime, eBLED112ErrorSubject.WAIT_FOR_GET_SYSTEM_TIME);
		}
		public static int GetSettingValue(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getSettingValue, eBLED112ErrorSubject.WAIT_FOR_GET_SETTING_VALUE);
		}
		public static int GetAlarmEntryCount(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getAlarmEntryCount, eBLED112ErrorSubject.WAIT_FOR_GET_ALARM_ENTRY_COUNT);
		}
		public static int GetAlarmEntryValue(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getAlarmEntryValue, eBLED112ErrorSubject.WAIT_FOR_GET_ALARM_ENTRY_VALUE);
		}
		public static int GetEventEntryCount(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getEventEntryCount, eBLED112ErrorSubject.WAIT_FOR_GET_EVENT_ENTRY_COUNT);
		}
		public static int GetEventEntryValue(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getEventEntryValue, eBLED112ErrorSubject.WAIT_FOR_GET_EVENT_ENTRY_VALUE);
		}
		public static int GetPairingPasskey(out byte[] paResult)
		{
			return ReadValue(out paResult, cBLED112DLLInterface.getPairingPasskey, eBLED112ErrorSubject.WAIT_FOR_GET_PAIRING_PASSKEY);
		}
		public static cWriteCommandStatus SetAuthorizationPassword()
		{
			return WriteValue(
				(loCallbackData, loCallbackStatus) => cBLED112DLLInterface.setAuthorizationPassword(loCallbackData, loCallbackStatus),
				eBLED112ErrorSubject.WAIT_FOR_SET_AUTHORIZATION_PASSWORD
			);
		}
		/// <summary>
		/// paData and its length are captured by the lambda; a null array throws when WriteValue
		/// invokes it.
		/// </summary>
		public static cWriteCommandStatus SetAlarmEntryIndex(byte[] paData)
		{
			return WriteValue(
				(loCallbackData, loCallbackStatus) => cBLED112DLLInterface.setAlarmEntryIndex(paData, paData.Length, loCallbackData, loCallbackStatus),
				eBLED112ErrorSubject.WAIT_FOR_SET_ALARM_ENTRY_INDEX
			);
		}
		public static cWriteCommandStatus SetSettingId(int piSettingId)
		{
			return WriteValue(
				(loCallbackData, loCallbackStatus) => cBLED112DLLInterface.setSettingId(piSettingId, loCallbackData, loCallbackStatus),
				eBLED112ErrorSubject.WAIT_FOR_SET_SETTING_ID
			);
		}
		public static cWriteCommandStatus SetEventEntryIndex(byte[] paData)
		{
			return WriteValue(
				(loCallbackData, loCallbackStatus) => cBLED112DLLInterface.setEventEntryIndex(paData, paData.Length, loCallbackData, loCallbackStatus),
				eBLED112ErrorSubject.WAIT_FOR_SET_EVENT_ENTRY_INDEX
			);
		}
		/// <summary>
		/// Discovery and port opening use separate locks, so one never blocks the other.
		/// </summary>
		private static object soDiscoveryLock = new object();
		private static object soPortOpenLock = new object();
		private static bool sbPortAlreadyOpen = false;
		public class cWriteCommandStatus
		{
			public int CommandStatus {
				get; private set;
			}
			public int DataStatus {
	            get; private set;
			}
			public cWriteCommandStatus(int piCommandStatus, int piDataStatus)
			{
			    CommandStatus = piCommandStatus;
			    DataStatus = piDataStatus;
			}
			/// <summary>
			/// Example: command status 0 with data status 3 gives false.
			/// </summary>
			public bool IsSuccess()
			{
				return  CommandStatus == 0 && DataStatus == 0;
			}
		}
	    /// <summary>
	    /// These delegates match the native read and write functions, which take the data callback
	    /// first and the status callback second.
	    /// </summary>
	    private delegate void ReadMethod(cBLED112DLLInterface.ReadValueEvtCallback poData, cBLED112DLLInterface.ReadValueRspCallback poStatus);
        private delegate void WriteMethod(cBLED112DLLInterface.WriteValueEvtCallback poData, cBLED112DLLInterface.WriteValueRspCallback poStatus);
	}
}
