/*
 * Reads a GarvoDor device over Bluetooth Low Energy for an import: it connects, encrypts the link,
 * then serves the base class's requests for date, time, entry counts, entries, settings and
 * software versions. Every request uses one handshake: a new reset event is installed, miStatus is
 * set to -1, and a command goes out through the shared cGarvoDorBleV15.moInstance. The calling
 * thread then blocks until a callback on this same object stores a status and payload in miStatus
 * and mbyValue and signals the event. A timeout, a lost link or a nonzero status disconnects and
 * throws cBLED112WaitException, which ImportDeviceData maps to an import result. SetSettingId
 * records the id that OnReadSettingValue inspects, so it has to precede GetSettingValue for that
 * check to see the right id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Android.App;

using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Exceptions;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor;
using Valrolin.mylife.Apps.UI.Droid.Ble.Util;
using Valrolin.mylife.Apps.UI.Droid.Views;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.Services.Common;


namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15
{
    /// <summary>
    /// Implements IBleCallback, so one object both sends commands and receives their replies.
    /// Requests and replies are paired only through the shared fields below, so only one request
    /// can be in flight at a time.
    /// </summary>
    public class cGarvoDorImporterV15 : aGarvoDorImporter15, IBleCallback
    {
        #region usings 
        /// <summary>
        /// Set to true by OnServicesDiscovered. Connect requires it once the service discovery wait
        /// returns.
        /// </summary>
        private bool mbServicesDiscovered;
		/// <summary>
		/// Status of the most recent reply, where 0 means success to every check in this class.
		/// Each request presets -1, so a signal from a callback that writes no status (bonding,
		/// disconnect, service discovery) still fails the check.
		/// </summary>
		private int miStatus;
		/// <summary>
		/// Payload of the most recent read reply. Each Get method returns this array as the result
		/// of its own request.
		/// </summary>
		private byte[] mbyValue;
        /// <summary>
        /// Setting id last passed to SetSettingId. OnReadSettingValue uses it to decide whether to
        /// hand the reply to the print helper.
        /// </summary>
        private int miLastSettingId;

        /// <summary>
        /// Wait in milliseconds for every command reply: 9 seconds.
        /// </summary>
        private const int TIMEOUT_GARVODOR_DATA_READING = 9000;
        /// <summary>
        /// Wait for the encryption reply: 30 seconds, the longest in the class.
        /// </summary>
        private const int TIMEOUT_GARVODOR_ENC_CONN = 30000;
        /// <summary>
        /// Wait per connection attempt and for service discovery: 15 seconds. With three attempts,
        /// discovery and encryption, a Connect from scratch can block up to 3 × 15 + 15 + 30 = 90
        /// seconds.
        /// </summary>
        private const int TIMEOUT_GARVODOR_CONN = 15000;
		/// <summary>
		/// Activity handed to every Disconnect call.
		/// </summary>
		private Activity moActivity = null;
        /// <summary>
        /// Serial number as returned by cGarvoDorUtil.ConvertSerialNumber, used both to connect and
        /// to encrypt. It stays null when the constructor gets no serial number.
        /// </summary>
        private string moSerialNumber = null;
		/// <summary>
		/// Event signalled by the command callbacks. Each request method replaces it before
		/// sending, so a callback signals whichever instance is current at that moment.
		/// </summary>
		private ManualResetEventSlim moManualResetEvent = new ManualResetEventSlim (false);
        /// <summary>
        /// Event signalled only by OnDeviceConnected. It is null until Connect creates it for the
        /// first connection attempt.
        /// </summary>
        private ManualResetEventSlim moManualConnectionResetEvent = null;
        #endregion

        #region constructors 

        /// <summary>
        /// Registers this object as the callback of cGarvoDorBleV10.moInstance. When a serial
        /// number is given, it stores that number raw in DeviceSerialNumber together with the
        /// version, and in converted form in moSerialNumber. Without one, DeviceSerialNumber and
        /// DeviceVersion are not set here.
        /// </summary>
        public cGarvoDorImporterV15(Activity poActivity, 
            Guid poSelectedPatientId, 
            string ptSerialNumber, 
			string ptVersion,
            iStorageService poStorageService,
            iGarvoDorConnectionStateService poGarvoDorConnectionStateService,
            Action<cDeviceImportUiActionEventArgs> poUserActionNeeded,
            Action<cDialogMessageEventArgs> poProcessMessageBoxRequest)
            :
            base(poSelectedPatientId, poStorageService, poGarvoDorConnectionStateService, poUserActionNeeded, poProcessMessageBoxRequest)
        {
            moActivity = poActivity;
            
            cGarvoDorBleV10.moInstance.SetCallBack(this);

            if (ptSerialNumber != null)
            {
                DeviceSerialNumber = ptSerialNumber;
				DeviceVersion = ptVersion;
                moSerialNumber = cGarvoDorUtil.ConvertSerialNumber(ptSerialNumber);
            }
            moManualResetEvent = new ManualResetEventSlim(false);
        }

        #endregion

        #region methods 

		#region cGarvoDorBle Callbacks

        /// <summary>
        /// Only signals the event and writes no status, so a request waiting on it keeps miStatus
        /// at -1 and throws.
        /// </summary>
        public void OnBondingFinished()
        {
			moManualResetEvent.Set ();
        }

        public void OnDeviceConnected()
        {
            // Releases the wait in Connect's retry loop. It signals the connection event, not the
            // command event.
            moManualConnectionResetEvent.Set();
        }

        public void OnDeviceDisconnected()
        {
			// Wakes a pending wait so the request fails at once instead of waiting out its
			// timeout. No status is written, so miStatus stays -1 and the check after the wait
			// throws.
			moManualResetEvent.Set ();
        }

        public void OnServicesDiscovered (bool pbSuccess)
        {
			// Set before the signal so that Connect sees true as soon as its wait returns.
			mbServicesDiscovered = true;
			moManualResetEvent.Set ();
        }

        /// <summary>
        /// Status and payload are stored before Set, because the waiting thread reads both as soon
        /// as the event is signalled. The other read callbacks keep the same order.
        /// </summary>
        public void OnReadMasterSoftwareVersion(byte[] pbyData, int piStatus)
        {
			miStatus = piStatus;
			mbyValue = pbyData;
			moManualResetEvent.Set ();
        }

        public void OnEncryptConnection (int status)
        {
			miStatus = status;
			moManualResetEvent.Set ();
        }

		#region GarvoDor Commands

		/// <summary>
		/// Logs the status to pump_log.txt, then stores and signals like the other read callbacks.
		/// </summary>
		public void OnReadSystemTime (byte[] pbyValue, int piStatus)
		{
            cTutorialView.WriteLogFile("OnReadSystemDate: V15", "Sytem time status = " + piStatus, "pump_log.txt");
            
			miStatus = piStatus;
			mbyValue = pbyValue;
			moManualResetEvent.Set ();
		}

		public void OnReadSystemDate (byte[] pbyValue, int piStatus)
		{
            cTutorialView.WriteLogFile("OnReadSystemDate: V15", "Sytem date status = " + piStatus, "pump_log.txt");

            miStatus = piStatus;
			mbyValue = pbyValue;
			moManualResetEvent.Set ();
		}

		public void OnReadAlarmEntryCount (byte[] pbyValue, int piStatus)
		{
			miStatus = piStatus;
			mbyValue = pbyValue;
			moManualResetEvent.Set ();
		}

		public void OnReadAlarmEntryValue (byte[] pbValue, int piStatus)
		{
			miStatus = piStatus;
			mbyValue = pbValue;
			moManualResetEvent.Set ();
		}

		/// <summary>
		/// Write replies carry only a status, so mbyValue keeps the payload of the previous read.
		/// </summary>
		public void OnWriteAlarmEntryIndex (int piStatus)
		{
			miStatus = piStatus;
			moManualResetEvent.Set ();
		}

		public void OnWriteEventEntryIndex (int piStatus)
		{
			miStatus = piStatus;
			moManualResetEvent.Set ();
		}

		public void OnReadEventEntryCount (byte[] pbValue, int piStatus)
		{
			miStatus = piStatus;
			mbyValue = pbValue;
			moManualResetEvent.Set ();
		}

		public void OnReadEventEntryValue (byte[] pbValue, int piStatus)
		{
			miStatus = piStatus;
			mbyValue = pbValue;
			moManualResetEvent.Set ();
		}

		public void OnWriteSettingId (int piStatus)
		{
			miStatus = piStatus;
			moManualResetEvent.Set ();
		}

		/// <summary>
		/// Stores the reply and, if its status is 0, passes it to
		/// cGarvoDorUtil.PrintCharValueAsNumber with 0 and 4 for setting ids 1, 3, 5 and 14 through
		/// 61. For example, a successful reply after SetSettingId(20) is printed, while one after
		/// SetSettingId(10) is not. The event is signalled in every case.
		/// </summary>
		public void OnReadSettingValue (byte[] pbValue, int piStatus)
		{
			mbyValue = pbValue;
			miStatus = piStatus;
            if (miStatus == 0)
            {
                if (miLastSettingId == 1)
                {
                    cGarvoDorUtil.PrintCharValueAsNumber(pbValue, 0, 4);
                }
                else if (miLastSettingId == 3)
                {
                    cGarvoDorUtil.PrintCharValueAsNumber(pbValue, 0, 4);
                }
                else if (miLastSettingId == 5)
                {
                    cGarvoDorUtil.PrintCharValueAsNumber(pbValue, 0, 4);
                }
                else if ((miLastSettingId >= 14) && (miLastSettingId <= 37))
                {
                    cGarvoDorUtil.PrintCharValueAsNumber(pbValue, 0, 4); 
                }
                else if ((miLastSettingId >= 38) && (miLastSettingId <= 61))
                {
                    cGarvoDorUtil.PrintCharValueAsNumber(pbValue, 0, 4); 
                }
            }
            
			moManualResetEvent.Set ();
		}

		public void OnReadSupervisorSoftwareVersion (byte[] pbValue, int piStatus)
		{
			mbyValue = pbValue;
			miStatus = piStatus;
			moManualResetEvent.Set ();
		}

		public void OnWriteSystemEntryIndex (int piStatus)
		{
			miStatus = piStatus;
			moManualResetEvent.Set ();
		}

		public void OnReadSystemEntryValue (byte[] pbValue, int piStatus)
		{
			miStatus = piStatus;
			mbyValue = pbValue;
			moManualResetEvent.Set ();
		}

		public void OnReadSystemEntryCount (byte[] pbValue, int piStatus)
		{
			miStatus = piStatus;
			mbyValue = pbValue;
			moManualResetEvent.Set ();
		}

		#endregion

		#endregion

		#region Abstract Method Implementation

		/// <summary>
		/// Sends the date read and blocks up to 9 seconds for OnReadSystemDate. A false return from
		/// ReadSystemDate throws READ_SYSTEMDATE. A timeout, a lost link or a nonzero status throws
		/// SYSTEMDATE. Both paths disconnect first.
		/// </summary>
		protected override byte[] GetSystemDate ()
		{
			// Replacing the event before sending ties the wait below to this command's reply.
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			// Sentinel: success can only come from a callback that writes 0.
			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadSystemDate () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_SYSTEMDATE);
			}

			// Three checks in order: the wait timed out, the BLE instance reports no connection,
			// or the status is nonzero. mbyValue is returned only when all three pass.
			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SYSTEMDATE);
			}

			return this.mbyValue;
		}

		/// <summary>
		/// Same handshake as GetSystemDate, using the time command. The reply comes from
		/// OnReadSystemTime, and the error subjects are READ_SYSTEMTIME and SYSTEMTIME.
		/// </summary>
		protected override byte[] GetSystemTime ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadSystemTime () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_SYSTEMTIME);;
			}

            if ((moManualResetEvent.Wait(TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SYSTEMTIME);
			}

			return (this.mbyValue);
		}

		/// <summary>
		/// Returns the raw count payload from OnReadAlarmEntryCount undecoded, so interpreting it
		/// is up to the caller.
		/// </summary>
		protected override byte[] GetAlarmEntryCount ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadAlarmEntryCount () == false)
			{
				// if ReadAlarmEntryCount returns false 
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_ALARMENTRYCOUNT);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				throw new cBLED112WaitException (eBLED112ErrorSubject.ALARMENTRYCOUNT);
			}

			return (this.mbyValue);
		}

		/// <summary>
		/// Reads one alarm entry payload through OnReadAlarmEntryValue. Both failure paths also
		/// pass the event to cGarvoDorUtil.ReleaseManualResetEvent before throwing.
		/// </summary>
		protected override byte[] GetAlarmEntry ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;

			if (cGarvoDorBleV15.moInstance.ReadAlarmEntryValue () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);

				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_ALARMENTRYVALUE);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.ALARMENTRYVALUE);
			}

			return mbyValue;
		}

		/// <summary>
		/// Sends the index as two bytes and waits for OnWriteAlarmEntryIndex, whose reply carries
		/// only a status.
		/// </summary>
		protected override void SetAlarmEntryIndex (int piEventNo)
		{
			byte[] lbyIndex = new byte[2];

			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;

			// BitConverter.GetBytes returns four bytes in platform byte order, and only the first
			// two are kept. On a little-endian platform, 300 (0x012C) becomes {0x2C, 0x01}, and
			// 65536 becomes {0x00, 0x00} because the higher bits are dropped.
			Array.Copy (BitConverter.GetBytes (piEventNo), lbyIndex, 2);

			if (cGarvoDorBleV15.moInstance.WriteAlarmEntryIndex (lbyIndex) == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.WRITE_ALARMENTRYINDEX);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.ALARMENTRYINDEX);
			}
		}

		/// <summary>
		/// Event entry count read, using the same handshake as the alarm count and answered by
		/// OnReadEventEntryCount.
		/// </summary>
		protected override byte[] GetEventEntryCount ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadEventEntryCount () == false)
			{
				// if ReadEventEntryCount returns false 
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_EVENTENTRYCOUNT);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.EVENTENTRYCOUNT);
			}

			return (this.mbyValue);
		}

		/// <summary>
		/// Reads one event entry payload through OnReadEventEntryValue and returns it undecoded.
		/// </summary>
		protected override byte[] GetEventEntry ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;

			if (cGarvoDorBleV15.moInstance.ReadEventEntryValue () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);				
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_EVENTENTRYVALUE);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.EVENTENTRYVALUE);
			}

			return mbyValue;
		}

		/// <summary>
		/// Builds the two-byte index before replacing the event, the reverse of SetAlarmEntryIndex.
		/// Neither step depends on the other, so the result is the same.
		/// </summary>
		protected override void SetEventEntryIndex (int piEventNo)
		{
			byte[] lbyIndex = new byte[2];

			Array.Copy (BitConverter.GetBytes (piEventNo), lbyIndex, 2);

			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.WriteEventEntryIndex (lbyIndex) == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);				
				throw new cBLED112WaitException (eBLED112ErrorSubject.WRITE_EVENTENTRYINDEX);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.EVENTENTRYINDEX);
			}
		}

		/// <summary>
		/// System entry count read, answered by OnReadSystemEntryCount.
		/// </summary>
		protected override byte[] GetSystemEntryCount ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadSystemEntryCount () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_SYSTEMENTRYCOUNT);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SYSTEMENTRYCOUNT);
			}

			return (this.mbyValue);
		}

		/// <summary>
		/// Reads one system entry payload through OnReadSystemEntryValue.
		/// </summary>
		protected override byte[] GetSystemEntry ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;

			if (cGarvoDorBleV15.moInstance.ReadSystemEntryValue () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);				
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_SYSTEMENTRYVALUE);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
			    (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SYSTEMENTRYVALUE);
			}

			return mbyValue;
		}

		/// <summary>
		/// Uses the same two-byte index encoding as SetAlarmEntryIndex and is answered by
		/// OnWriteSystemEntryIndex.
		/// </summary>
		protected override void SetSystemEntryIndex (int piEventNo)
		{
			byte[] lbyIndex = new byte[2];

			Array.Copy (BitConverter.GetBytes (piEventNo), lbyIndex, 2);

			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.WriteSystemEntryIndex (lbyIndex) == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);				
				throw new cBLED112WaitException (eBLED112ErrorSubject.WRITE_SYSTEMENTRYINDEX);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
			    (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SYSTEMENTRYINDEX);
			}
		}

		/// <summary>
		/// Stores the id in miLastSettingId before writing, so the reply handler for the following
		/// GetSettingValue sees which setting it belongs to. The id goes to WriteSettingId as an
		/// int and is not encoded here.
		/// </summary>
		protected override void SetSettingId (int piIndex)
		{
            miLastSettingId = piIndex;
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.WriteSettingId (miLastSettingId) == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);				
				throw new cBLED112WaitException (eBLED112ErrorSubject.WRITE_SETTINGID);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SETTINGID);
			}
		}

		/// <summary>
		/// Reads the value of the setting chosen by the last SetSettingId and returns the payload
		/// as received.
		/// </summary>
		protected override byte[] GetSettingValue ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadSettingValue () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_SETTINGVALUE);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);			
				throw new cBLED112WaitException (eBLED112ErrorSubject.SETTINGVALUE);
			}

			return (this.mbyValue);
		}

		/// <summary>
		/// Master software version read, answered by OnReadMasterSoftwareVersion.
		/// </summary>
		protected override byte[] GetMasterSoftwareVersion ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadMasterSoftwareVersion () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_MASTERSWVERSION);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.MASTERSWVERSION);
			}

			return mbyValue;
		}

		/// <summary>
		/// Supervisor software version read, answered by OnReadSupervisorSoftwareVersion.
		/// </summary>
		protected override byte[] GetSupervisorSoftwareVersion ()
		{
			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			miStatus = -1;
			if (cGarvoDorBleV15.moInstance.ReadSupervisorSoftwareVersion () == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				
				throw new cBLED112WaitException (eBLED112ErrorSubject.READ_SUPERVISORSWVERSION);
			}

			if ((moManualResetEvent.Wait (TIMEOUT_GARVODOR_DATA_READING) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.SUPERVISORSWVERSION);
			}

			return mbyValue;
		}

        protected override void ShowErrorDialog(string ptContent)
        {
        }

        /// <summary>
        /// Ends the link through the same V15 instance that carries the readout.
        /// </summary>
        protected override void CloseDeviceConnection()
        {
            cGarvoDorBleV15.moInstance.Disconnect(this.moActivity);
        }

        /// <summary>
        /// Runs the readout in this order: connect and encrypt; stop if cancellation is already
        /// requested; record the device clock and the phone clock; check that the device belongs to
        /// the selected patient; then read the data. Cancellation is checked here only once, and
        /// the token is passed on to ExecuteReadDataFromDeviceAsync.
        /// </summary>
        protected override async Task<eImportResult> ImportDeviceData(CancellationTokenSource poCancellationTokenSource, cDeviceImportData poResultDataSet, iDeviceImportStateNotifier poDeviceImportStateNotifier, cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI)
		{
            try
            {
                // Throws cBLED112WaitException on any connection, discovery or encryption failure,
                // which the first catch handles.
                Connect();

                // Cancel import if user canceled
                if (poCancellationTokenSource.IsCancellationRequested)
                    return eImportResult.ImportNotCompleted;
                
                // The device clock and the phone clock are read one right after the other, so the
                // pair reflects nearly the same moment.
                poResultDataSet.DeviceDateTimeLocalOnReadout = ReadDeviceDateTime();
                poResultDataSet.PcDateTimeLocalOnReadout = DateTime.Now;
                this.moGarvoDorConnectionStateService.SetYpospumpDateTime(poResultDataSet.DeviceDateTimeLocalOnReadout, this.moSelectedPatientId);

                if (!await EnsureCurrentPatientOwnsConnectedDevice(DeviceSerialNumber))
                {
                    // Stop the readout - current patient must import his own device
                    StopDeviceReadout();
                    return eImportResult.ImportNotCompleted;
                }

                await ExecuteReadDataFromDeviceAsync(poResultDataSet, poCancellationTokenSource.Token, poMobileAppDeviceImportAPI);
                
            }
            catch (cBLED112WaitException ble112Exception)
            {
                // A BLE handshake failure marks the selected patient's connection as disconnected,
                // is logged, and maps to GarvoDorConnectionError.
                cTutorialView.WriteLogFile("ImportDeviceData: V15", ble112Exception, "pump_log.txt");

                this.moGarvoDorConnectionStateService.SetDisconnected(this.moSelectedPatientId);
                await cLogger.LogException(this, ble112Exception);
                return eImportResult.GarvoDorConnectionError;
            }
            catch (cRunBolusPumpVersionException RunBolusPumpVersionException)
            {
                // A version error is logged and returned without marking the connection
                // disconnected, unlike the other two catches.
                cTutorialView.WriteLogFile("ImportDeviceData: V15 ImportResult", RunBolusPumpVersionException, "pump_log.txt");

                await cLogger.LogException(this, RunBolusPumpVersionException);
                return eImportResult.RunBolusPumpVersionError;
            }
            catch (Exception exception)
            {
                // Any other failure is handled like a BLE failure and also returns
                // GarvoDorConnectionError.
                cTutorialView.WriteLogFile("ImportDeviceData: V15", exception, "pump_log.txt");

                this.moGarvoDorConnectionStateService.SetDisconnected(this.moSelectedPatientId);
                await cLogger.LogException(this, exception);
                return eImportResult.GarvoDorConnectionError;
            }

            // Reached only when the readout runs to the end without an exception.
            return eImportResult.ImportDeviceDataSuccess;
        }

        /// <summary>
        /// Skips connection and service discovery when both the V15 instance and cBleAdapter report
        /// an existing link, but always encrypts. Each stage disconnects and throws
        /// cBLED112WaitException on failure.
        /// </summary>
        private void Connect()
        {
            // Up to three attempts, each waiting 15 seconds for OnDeviceConnected. On the third
            // timeout the count reaches 0 and NOT_CONNECTION is thrown, so the loop ends only with
            // a connection or an exception.
            int liConnetionTry = 3;

			// Registers again before any command, so replies reach this object through the V15
			// instance.
			cGarvoDorBleV15.moInstance.SetCallBack (this);
			bool lbAlreadyConnected = cGarvoDorBleV15.moInstance.mbIsConnected && cBleAdapter.Instance.IsConnected ();

			if (lbAlreadyConnected == false)
			{
				while (liConnetionTry > 0) 
				{
					// Each attempt gets the event returned by the helper. OnDeviceConnected
					// signals whichever instance is current.
					moManualConnectionResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualConnectionResetEvent);

					System.Console.WriteLine("liConnetionTry =" + liConnetionTry);
					// Reports the connecting state before every attempt, retries included.
					moGarvoDorConnectionStateService.SetConnectingState(moSelectedPatientId, pbConnecting: true);

					cGarvoDorBleV15.moInstance.ConnectToDevice (moSerialNumber);
					if (moManualConnectionResetEvent.Wait (TIMEOUT_GARVODOR_CONN)) 
					{
						break; //continue connection
					}

					liConnetionTry--;

					if (liConnetionTry == 0) 
					{
						cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
						cGarvoDorUtil.ReleaseManualResetEvent (moManualConnectionResetEvent);
						throw new cBLED112WaitException (eBLED112ErrorSubject.NOT_CONNECTION);
					}
				}	// conect try was while look for device

				// Service discovery uses the command event, which OnServicesDiscovered signals.
				moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

				if (cGarvoDorBleV15.moInstance.DiscoverServices () == false)
				{
					cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
					cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);
					throw new cBLED112WaitException(eBLED112ErrorSubject.DISCOVER_SERVICES);
				}

				// Fails if the 15-second wait times out, the link has dropped, or the discovery
				// flag is still false.
				if ((moManualResetEvent.Wait(TIMEOUT_GARVODOR_CONN) == false) ||
					(cGarvoDorBleV15.moInstance.mbIsConnected == false) ||                 
					(mbServicesDiscovered == false)) 
				{
					cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
					cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
					throw new cBLED112WaitException (eBLED112ErrorSubject.DISCOVER_SERVICES);
				}
				//SCAN END ------------------------------------------------------------------------
			}

			//ENCRYPT START ------------------------------------------------------------------------

			moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance (moManualResetEvent);

			// With this reset, only an OnEncryptConnection reply with status 0 passes the check
			// after the wait.
			miStatus = -1;

			//!!!! if fails returns with android.os.DeadObjectException
			if (cGarvoDorBleV15.moInstance.EncryptConnection (moSerialNumber) == false)
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);
				throw new cBLED112WaitException(eBLED112ErrorSubject.WRITE_ENCRYPT_CONNECTION);
			}

			// Encryption gets the longest wait, 30 seconds, and needs a live link and status 0.
			if ((moManualResetEvent.Wait(TIMEOUT_GARVODOR_ENC_CONN) == false) ||
                (cGarvoDorBleV15.moInstance.mbIsConnected == false) ||
			    (miStatus != 0))
			{
				cGarvoDorBleV15.moInstance.Disconnect (this.moActivity);
				cGarvoDorUtil.ReleaseManualResetEvent (moManualResetEvent);
				throw new cBLED112WaitException (eBLED112ErrorSubject.ENCRYPT_CONNECTION);
			}
		}
		
		#endregion

		/// <summary>
		/// Delegates to the base class's GetDeviceDateTime.
		/// </summary>
		protected override DateTime ReadDeviceDateTime ()
		{
            return base.GetDeviceDateTime();
		}
        #endregion
    }
}
