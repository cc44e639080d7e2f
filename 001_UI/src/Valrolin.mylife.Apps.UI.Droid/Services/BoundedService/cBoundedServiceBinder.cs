/*
 * Runs an unexported Android bound service with a one-second timer. On each tick it reads the last
 * selected profile and patient, reads a GarvoDor_15 pump when connecting is allowed, and publishes
 * connection state and new logbook events through the MvvmCross messenger on the UI thread.
 * Clients bind with cBoundedServiceConnection, which keeps the cBoundedServiceBinder returned by
 * OnBind so they can reach the service instance. A static flag in cLocks stops overlapping ticks,
 * and mdtLastUpdateTime limits full event messages to ticks with new events or a gap of at least
 * 60 seconds. New events trigger an online-account sync, and OnDestroy stops the timer,
 * disconnects a GarvoDor_15 pump and re-arms ForceConnectPump.
 */
using global::Android.App;
using global::Android.Content;
using global::Android.OS;
using Valrolin.mylife.Apps.Services.UIService;

namespace Valrolin.mylife.Apps.UI.Droid.Services.BoundedService
{
    using System;
    using System.Linq;
    using System.Timers;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using MvvmCross.Plugins.Messenger;

    using Valrolin.mylife.Apps.Services.Logging;
    using Valrolin.mylife.Apps.Services.DeviceImport;
    using Valrolin.mylife.Apps.Services.DeviceImport.Models;
    using Valrolin.mylife.Apps.Services.Common;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event;
    using Valrolin.mylife.Apps.UI.Core;
    using Valrolin.mylife.Apps.UI.Core.Messages;
        using Valrolin.mylife.Apps.UI.Core.Services;
    using Valrolin.mylife.Apps.UI.Droid.Views;

    /// <summary>
    /// Carries a reference to the service so that a bound client can call it directly; Service is
    /// set only by the constructor.
    /// </summary>
    public class cBoundedServiceBinder : Binder
    {
        public cBoundedServiceBinder(cBoundedService service)
        {
            this.Service = service;
        }

        public cBoundedService Service { get; private set; }
    }

    public class cBoundedServiceConnection : Java.Lang.Object, IServiceConnection, iBoundedService
    {
        private readonly static string TAG = typeof(cBoundedServiceConnection).FullName;
        private Activity moActivity;
        
        public cBoundedServiceConnection(Activity poActivity)
        {
            this.IsConnected = false;
            this.Binder = null;
            this.moActivity = poActivity;
        }

        public bool IsConnected { get; private set; }

        public cBoundedServiceBinder Binder { get; private set; }

        /// <summary>
        /// IsConnected becomes true only when the binder is a cBoundedServiceBinder; any other
        /// binder leaves Binder null and IsConnected false.
        /// </summary>
        public void OnServiceConnected(ComponentName poName, IBinder poBinder)
        {
            Binder = poBinder as cBoundedServiceBinder;
            IsConnected = this.Binder != null;

            cLogger.LogDebug(TAG, string.Format("OnServiceConnected {0}", poName.ClassName));
        }

        /// <summary>
        /// Both are reset, so callers that check IsConnected stop using a stale binder.
        /// </summary>
        public void OnServiceDisconnected(ComponentName poName)
        {
            cLogger.LogDebug(TAG, string.Format("OnServiceDisconnected {0}", poName.ClassName));
            IsConnected = false;
            Binder = null;
        }
    }

    [Service(Exported = false)]
    public class cBoundedService : Service
    {
        /// <summary>
        /// MinValue makes the gap to DateTime.Now huge, so the first tick always passes the
        /// 60-second check and sends a full message.
        /// </summary>
        private DateTime mdtLastUpdateTime = DateTime.MinValue;
        private iUIPatientService moPatientService;
        private iUIOnlineAccountService moOnlineAccountService;
        private iGarvodorImportService moGarvoDorImportService;
        private Timer moSchedulerTimer;
        private iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
        private iUIEventService moUIEventService;
        private bool mbIsAlreadySyncing = false;
        /// <summary>
        /// The patient id and pump version are cached by each tick so OnDestroy knows which pump to
        /// disconnect; they keep their defaults until a tick has set them.
        /// </summary>
        private Guid moPatientId;
        private eGarvoDorVersion moGarvoDorVersion;
        public IBinder Binder { get; private set; }

        private eConnectionState leConnectionState = eConnectionState.NotConnected;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on pool threads, so ticks can overlap. The
        /// check-and-set under the lock lets one tick run the body at a time, and later ticks
        /// return at once until the finally clears the flag. The lock covers only the flag, because
        /// awaits cannot sit inside a lock.
        /// </summary>
        private async void moSchedulerTimer_Elapsed(object poSender, ElapsedEventArgs peEventArgs)
        {
            lock (cLocks.soBoundedServiceLock)
            {
                if (cLocks.sbBoundedServiceIsWorking)
                {
                    /// do nothing
                    /// Return here, to prevent multithreaded execution on an elapsed event of the timer
                    return;
                }

                cLocks.sbBoundedServiceIsWorking = true;
            }

            double lnSeconds = 0;

            List<aEvent> lcolEvents = new List<aEvent>();

            try
            {
                var lrLoadProfileAndPatientId = await GetCurrentProfileIds();

                // Index order follows GetCurrentProfileIds: the first item is the profile, the
                // last is the patient.
                Guid loProfileId = lrLoadProfileAndPatientId.First();
                this.moPatientId = lrLoadProfileAndPatientId.Last();

                var loPatientType = await moPatientService.GetPatientType(moPatientId);
                this.moGarvoDorVersion = loPatientType.GarvodorVersion;

                // Connecting is allowed unless DoNotConnectPump is set, and ForceConnectPump
                // overrides that; CancelConnection then vetoes both. For example,
                // DoNotConnect=true with Force=false gives false, Force=true gives true, and
                // Cancel=true gives false in every case.
                var lbConnectPump = !moGarvoDorConnectionStateService.DoNotConnectPump
                                    || moGarvoDorConnectionStateService.ForceConnectPump;

                if (moGarvoDorConnectionStateService.CancelConnection)
                {
                    lbConnectPump = false;
                }

                // Only GarvoDor_15 patients are read. Clearing both flags makes a forced connect a
                // one-time event, and later ticks keep connecting until DoNotConnectPump is set
                // again.
                if (lbConnectPump && loPatientType.IsGarvodor 
                                  && loPatientType.GarvodorVersion == eGarvoDorVersion.GarvoDor_15)
                {
                    moGarvoDorConnectionStateService.ForceConnectPump = false;
                    moGarvoDorConnectionStateService.DoNotConnectPump = false;

                    // Connecting is published only from NotConnected, before the possibly long
                    // pump read.
                    if (moGarvoDorConnectionStateService.GetConnectionState().Item1 == eConnectionState.NotConnected)
                    {
                        // sets the connection state
                        this.UpdateUi((new cBoundServiceStateMessage(this, eConnectionState.Connecting,
                                    loPatientType.GarvodorVersion)));
                    } 

                    /// garvodor reading is done in a background job
                    var loImportResult = await GetGarvoDorData(loProfileId, moPatientId);

                    // Only a Success result adds events; any other result leaves the list empty
                    // for this tick.
                    if (loImportResult.ImportResult == eImportResult.Success)
                    {
                        lcolEvents.AddRange(loImportResult.NewEvents);
                    }
                }
               
                // The state is re-read after any import and published on every tick, whatever the
                // patient type.
                this.leConnectionState = moGarvoDorConnectionStateService.GetConnectionState().Item1;
                this.UpdateUi((new cBoundServiceStateMessage(this, leConnectionState,
                        loPatientType.GarvodorVersion)));

                // Counts only from the last successful full event message, because the
                // state-message overload of UpdateUi leaves mdtLastUpdateTime unchanged.
                lnSeconds = (DateTime.Now - mdtLastUpdateTime).TotalSeconds;

                // Without new events a refresh is sent once 60 seconds have passed: last message
                // at t=0, a tick at t=59 skips, and a tick at t=60 sends, even with an empty event
                // list.
                if ((lcolEvents != null && lcolEvents.Any()) || lnSeconds >= 60)
                {
                    // Events are filtered for the logbook and converted with the patient id before
                    // publishing; the connection state is read once more just before the message
                    // is built.
                    var lcolFilteredEvents = this.moUIEventService.FilterEventsForLogbook(lcolEvents);
                    this.leConnectionState = moGarvoDorConnectionStateService.GetConnectionState().Item1;

                    this.UpdateUi(new cBoundServiceMessage(this, moPatientId,
                        (await Valrolin.mylife.Apps.UI.Core.Messages.cBoundServiceMessage.Convert(
                            lcolFilteredEvents,
                            moPatientId)).ToList(),
                        leConnectionState, loPatientType.GarvodorVersion));
                }

                // Decided on the unfiltered list, so events removed by the logbook filter still
                // trigger a sync.
                if (lcolEvents.Any())
                {
                    /// only if new events were downloaded then sync with the online account
                    await SyncWithOnlineAccount(loProfileId, moPatientId);
                }
            }
            catch (Exception e)
            {
                // A failure anywhere in the tick is only logged; the finally still clears the
                // flag, so the next tick runs normally.
                await cLogger.LogException(this, e);
            }
            finally
            {
                lock (cLocks.soBoundedServiceLock)
                {
                    cLocks.sbBoundedServiceIsWorking = false;
                }
            }
        }

        /// <summary>
        /// Services are resolved before the timer starts, since every tick uses them.
        /// ForceConnectPump=true makes the first tick connect even when DoNotConnectPump is set.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            
            moGarvoDorImportService = Mvx.Resolve<iGarvodorImportService>();
            moOnlineAccountService = Mvx.Resolve<iUIOnlineAccountService>();
            moPatientService = Mvx.Resolve<iUIPatientService>();
            moGarvoDorConnectionStateService = Mvx.Resolve<iGarvoDorConnectionStateService>();
            moUIEventService = Mvx.Resolve<iUIEventService>();
            moGarvoDorConnectionStateService.ForceConnectPump = true;

            moSchedulerTimer = new Timer();
            // AutoReset defaults to true on System.Timers.Timer, so this fires repeatedly until
            // Stop.
            moSchedulerTimer.Interval = 1000; /// once a second
            moSchedulerTimer.Elapsed += moSchedulerTimer_Elapsed;
            moSchedulerTimer.Start();
        }

        public override IBinder OnBind(Intent poIntent)
        {
            // Each bind call creates a new binder wrapping this service and keeps it in Binder.
            Binder = new cBoundedServiceBinder(this);
            return Binder;
        }

        public override bool OnUnbind(Intent intent)
        {
            return base.OnUnbind(intent);
        }

        public override void OnDestroy()
        {
            // Stopping first prevents new ticks; a tick that is already running may still finish
            // after this.
            moSchedulerTimer.Stop();
            Binder = null;

            cTutorialView.WriteLogFile("cBoundedService ", $"OnDestroy App in Background", "pump_log.txt");

            // Uses the version cached by the last tick that got that far, so no disconnect happens
            // before any tick has read a GarvoDor_15 patient.
            if (this.moGarvoDorVersion == eGarvoDorVersion.GarvoDor_15)
            {
                this.moGarvoDorImportService.DisconectPump(this.moPatientId, false);
            }

            // Re-armed so that the next created service connects on its first tick.
            moGarvoDorConnectionStateService.ForceConnectPump = true;

            base.OnDestroy();
        }

        /// <summary>
        /// updates all UI Screen based on the bounded service.
        /// </summary>
        private void UpdateUi(cBoundServiceMessage poMessage)
        {           
            // The previous timestamp is kept so the catch can restore it: a failed publish does
            // not count as an update, and the 60-second refresh retries on the next tick.
            var ldtLastActionTime = this.mdtLastUpdateTime.Ticks;
            mdtLastUpdateTime = DateTime.Now;

            Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var loMessenger = Mvx.Resolve<IMvxMessenger>();

            try
            {
                // Publishing is marshalled to the current top activity's UI thread; if reaching
                // that activity throws, for example when Activity is null, the catch below handles
                // it.
                Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.RunOnUiThread(() =>
                        loMessenger.Publish(poMessage));
            }
            catch (Exception e)
            {
                this.mdtLastUpdateTime = new DateTime(ldtLastActionTime);
                cLogger.LogException(this, e);
            }
        }

        private void UpdateUi(cBoundServiceStateMessage poMessage)
        {
            // Same publish path as the event overload, but mdtLastUpdateTime stays untouched, so
            // state messages never delay the 60-second refresh.
            var loMessenger = Mvx.Resolve<IMvxMessenger>();
            
            try
            {
                Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.RunOnUiThread(() =>
                        loMessenger.Publish(poMessage));
            }
            catch (Exception e)
            {
                cLogger.LogException(this, e);
            }
        }

        private async Task<Guid[]> GetCurrentProfileIds()
        {
            var loSettings = await Mvx.Resolve<iUISettingsService>().GetFrequentlyUsedSettings();

            // The order profile, then patient, is relied on by First and Last in the timer
            // handler.
            return new[] { loSettings.LastSelectedAppProfile, loSettings.LastSelectedPatient };
        }

        private async Task SyncWithOnlineAccount(Guid poProfileId, Guid poPatientId)
        {
            // Any sync exception is swallowed, so it never reaches the tick's catch and is not
            // logged.
            try
            {
                await this.moOnlineAccountService.StartRestrictedAutomaticSync(poPatientId, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// starts the garvodor reading in the background thread
        /// </summary>
        private async Task<cImportResult> GetGarvoDorData(Guid poProfileId, Guid poPatientId)
        {
            // The result is returned as is; the caller uses its events only when ImportResult is
            // Success.
            var loImportResult = await this.moGarvoDorImportService.BackgroundPumpReading(poPatientId);
            return loImportResult;
        }
    }
}
