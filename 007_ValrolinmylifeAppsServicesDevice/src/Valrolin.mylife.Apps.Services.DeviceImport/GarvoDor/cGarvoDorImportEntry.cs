/*
 * Holds one event read from a GarvoDor pump: an event type, a local timestamp, three raw integers
 * and a counter. GetEntryDataValue switches on the type to turn the raw values into a typed event,
 * such as a bolus, temporary basal, priming, note text, alarm, date or time change or daily total.
 * It then stamps the counter on that event and wraps it in an sDeviceImportDataValue. What Value1
 * to Value3 mean depends on the event type, and insulin amounts arrive as hundredths of a unit.
 * IsPumpActive and GetProfiles decode one raw value each and throw on any code other than the two
 * they know.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
	#region $using section

	using System;
	using Services.Common.Entities.Event;
	using Services.Common.Entities.Event.JSONCodec;
	using Services.DeviceImport.Models;
	using Resources.Constants;

	#endregion $using section

	public class cGarvoDorImportEntry : cDeviceImportEntry
	{
		#region $public constants section

		/// <summary>
		/// Letters that appear in note texts for the two basal programs; GetProfiles maps the raw
		/// index codes below to them.
		/// </summary>
		public const string BASAL_PROGRAM_A = @"A";
		public const string BASAL_PROGRAM_B = @"B";

		/// <summary>
		/// Raw Value1 codes of a BASAL_PROFILE_CHANGED event: 3 selects program A, 10 selects
		/// program B.
		/// </summary>
		public const int BASAL_PROGRAM_A_INDEX = 3;
		public const int BASAL_PROGRAM_B_INDEX = 10;

		/// <summary>
		/// Raw Value1 codes of a PUMP_MODE_CHANGED event, read by IsPumpActive.
		/// </summary>
		public const int PUMP_MODE_VALUE_OFF = 3;
		public const int PUMP_MODE_VALUE_ACTIVE = 10;

		/// <summary>
		/// Raw Value1 codes of a DELIVERY_STATUS_CHANGED event, also read by IsPumpActive.
		/// </summary>
		public const int DELIVERY_STATUS_INACTIVE = 3;
		public const int DELIVERY_STATUS_ACTIVE = 10;

		#endregion

		/// <summary>
		/// Raw event type codes. They are not contiguous: 11 and 15 have no member, and the alarms
		/// start at 100. GetEntryDataValue has no case for the three BACKUP members, so those throw
		/// ArgumentOutOfRangeException there.
		/// </summary>
		public enum eGarvoDorEventType
		{
			BOLUS_DELAYED_RUNNING = 1,
			BOLUS_IMMEDIATE = 2,
			BOLUS_DELAYED = 3,
			PRIMING_FINISHED = 4,
			BOLUS_STEP_CHANGED = 5,
			BASAL_PROFILE_CHANGED = 6,
			BASAL_PROFILE_A_CHANGED = 7,
			BASAL_PROFILE_B_CHANGED = 8,
			BASAL_PROFILE_TEMP_RUNNING = 9,
			BASAL_PROFILE_TEMP = 10,
			DATE_CHANGED = 12,
			TIME_CHANGED = 13,
			PUMP_MODE_CHANGED = 14,
			REWIND_FINISHED = 16,
			BOLUS_COMBINED_RUNNING = 17,
			BOLUS_COMBINED = 18,
			BOLUS_IMMEDIATE_RUNNING = 19,
			BOLUS_DELAYED_BACKUP = 20,
			BOLUS_COMBINED_BACKUP = 21,
			BASAL_PROFILE_TEMP_BACKUP = 22,
			DAILY_TOTAL_INSULIN = 23,
			BATTERY_REMOVED = 24,
			CANNULA_PRIMING_FINISHED = 25, // GarvoDor 1.5 has a separate priming finished event for the cannula

			BOLUS_BLIND = 26,
			BOLUS_BLIND_RUNNING = 27,
			BOLUS_BLIND_ABORT = 28,
			BOLUS_IMMEDIATE_ABORT = 29,
			BOLUS_DELAYED_ABORT = 30,
			BOLUS_COMBINED_ABORT = 31,
			BASAL_PROFILE_TEMP_ABORT = 32,

			// ALARMS !!!
			A_BATTERY_REMOVED = 100,
			A_BATTERY_EMPTY = 101,
			A_REUSABLE_ERROR = 102,
			A_NO_CARTRIDGE = 103,
			A_CARTRIDGE_EMPTY = 104,
			A_OCCLUSION = 105,
			A_AUTO_STOP = 106,
			A_LIPO_DISCHARGED = 107,
			A_BATTERY_REJECTED = 108,

			// NO ALARM !!! Just shown "additionally" below alarm
			DELIVERY_STATUS_CHANGED = 150
		}

		/// <summary>
		/// Selects how GetEntryDataValue reads Value1, Value2 and Value3.
		/// </summary>
		public eGarvoDorEventType GarvoDorEventType { get; private set; }

		/// <summary>
		/// True if entry should not be used for Insulin on Board
		/// When pump is off and "manual bolus" is started the event plus all following delayed boluses
		/// which are started before removing the battery should not be used.
		/// </summary>
		public bool NotForIoB { get; set; }


		#region $fields section

		/// <summary>
		/// Raw values whose meaning depends on the event type. For example, a bolus stores its
		/// amount in Value1 in hundredths of a unit.
		/// </summary>
		public int Value1 { get; private set; }
		public int Value2 { get; private set; }
		public int Value3 { get; private set; }

		#region $Counters

		/// <summary>
		/// Copied into the built event's IndexOnDevice at the end of GetEntryDataValue.
		/// </summary>
		public uint CounterOrSequenceNumber { get; private set; }

		#endregion $Counters

		/// <summary>
		/// Read only when a priming event is converted, to choose between separate patch and
		/// cannula priming types and the single priming type.
		/// </summary>
		public eGarvoDorVersion GarvoDorVersion { get; private set; }

		#endregion $fields section

		#region $constructors section

		/// <summary>
		/// Stores the values without checking them, so an unknown code shows up only when
		/// IsPumpActive, GetProfiles or GetEntryDataValue is called.
		/// </summary>
		public cGarvoDorImportEntry(eGarvoDorVersion peGarvoDorVersion, eGarvoDorEventType peEventType,
			DateTime poEventDateTimeLocal, int piValue1, int piValue2, int piValue3,
			uint piEventCounterOrSequenceNumber)
		{
			GarvoDorVersion = peGarvoDorVersion;
			GarvoDorEventType = peEventType;
			EventDateTimeLocal = poEventDateTimeLocal;
			Value1 = piValue1;
			Value2 = piValue2;
			Value3 = piValue3;
			CounterOrSequenceNumber = piEventCounterOrSequenceNumber;
		}
		#endregion $constructors section

		#region $methods section


		/// <summary>
		/// Returns true if pump was active, false if pump was inactive
		/// </summary>
		public bool IsPumpActive()
		{
			// Valid only for PUMP_MODE_CHANGED and DELIVERY_STATUS_CHANGED; any other type throws
			// InvalidOperationException.
			switch(GarvoDorEventType)
			{
				case eGarvoDorEventType.PUMP_MODE_CHANGED:
					// Value1 3 means off and 10 means active; any other value throws
					// ArgumentException.
					switch(Value1)
					{
						case PUMP_MODE_VALUE_OFF:
							return false;
						case PUMP_MODE_VALUE_ACTIVE:
							return true;
						default:
							throw new ArgumentException("Can not parse value for PUMP_MODE_CHANGED: " + Value1);
					}

				case eGarvoDorEventType.DELIVERY_STATUS_CHANGED:
					switch(Value1)
					{
						case DELIVERY_STATUS_INACTIVE:
							return false;
						case DELIVERY_STATUS_ACTIVE:
							return true;
						default:
							throw new ArgumentException("Can not parse value for DELIVERY_STATUS_CHANGED: " + Value1);
					}

				default:
					throw new InvalidOperationException("Invalid event type " + GarvoDorEventType);
			}
		}

		/// <summary>
		/// Returns active and inactive profile given by BASAL_PROFILE_CHANGED event.
		/// </summary>
		/// <param name="ptActiveProfile">Active profile (BASAL_PROGRAM_A or BASAL_PROGRAM_B).</param>
		/// <param name="ptInactiveProfile">Inactive profile (BASAL_PROGRAM_A or BASAL_PROGRAM_B).</param>
		public void GetProfiles(out string ptActiveProfile, out string ptInactiveProfile)
		{
			// Reads Value1 without checking the event type. For example, Value1 = 10 gives B as
			// active and A as inactive.
			switch(Value1)
			{
				case BASAL_PROGRAM_A_INDEX:
					ptActiveProfile = BASAL_PROGRAM_A;
					ptInactiveProfile = BASAL_PROGRAM_B;
					return;
				case BASAL_PROGRAM_B_INDEX:
					ptActiveProfile = BASAL_PROGRAM_B;
					ptInactiveProfile = BASAL_PROGRAM_A;
					return;
				default:
					throw new ArgumentException("Can not parse value for BASAL_PROFILE_CHANGED: " + Value1);
			}
		}
		/// <summary>
		/// Builds an ALARM therapy event whose content is a formatted text, made of the given key
		/// and the format parameters.
		/// </summary>
		private static aEvent CreateAlarm(Guid poPatientId, DateTime poEventDateTime, string ptKey, params object[] paFormatParameters)
		{
			return new cEventJSONCodec<cFormattedText>(new cFormattedText(ptKey, paFormatParameters),
																				poPatientId,
																				poEventDateTime,
																				false,
																				(int)eTherapyEvent.ALARM,
																				null,
																				"");
		}

		#endregion $methods section

		/// <summary>
		/// Builds the typed event for this entry. Every case assigns t or throws, so t is always
		/// set when the switch ends. The patient id and the local timestamp are the same for every
		/// case.
		/// </summary>
		public override sDeviceImportDataValue GetEntryDataValue()
		{
			aEvent t;
			Guid poPatientId = Guid.Empty;
			DateTime poEventDateTime = EventDateTimeLocal;

			switch (GarvoDorEventType)
			{
				case eGarvoDorEventType.BOLUS_IMMEDIATE:
				case eGarvoDorEventType.BOLUS_IMMEDIATE_RUNNING:
				case eGarvoDorEventType.BOLUS_BLIND:
				case eGarvoDorEventType.BOLUS_BLIND_RUNNING:
				case eGarvoDorEventType.BOLUS_BLIND_ABORT:
				case eGarvoDorEventType.BOLUS_IMMEDIATE_ABORT:
					// Immediate and blind boluses put Value1 / 100 into the immediate amount;
					// Value1 = 250 gives 2.50 U. Only the two ABORT types set Cancelled.
					t = new cEventJSONCodec <cBolus>(new cBolus()
					{
						AmountOfImmediateBolusInU = (decimal)Value1 / 100,
						AmountOfExtendedBolusInU = 0,
						BolusType = Resources.Constants.eBolusType.Unknown,
						Calculated = false,
						Cancelled = (GarvoDorEventType == eGarvoDorEventType.BOLUS_IMMEDIATE_ABORT || GarvoDorEventType == eGarvoDorEventType.BOLUS_BLIND_ABORT)
					},
						poPatientId,
						poEventDateTime,
						false,
						(int)Resources.Constants.eTherapyEvent.INSULIN,
						null,
						"");
					// Only the two RUNNING variants set IsRunning.
					t.IsRunning = (GarvoDorEventType == eGarvoDorEventType.BOLUS_IMMEDIATE_RUNNING || GarvoDorEventType == eGarvoDorEventType.BOLUS_BLIND_RUNNING);
					break;
				case eGarvoDorEventType.BOLUS_DELAYED_RUNNING:
				case eGarvoDorEventType.BOLUS_DELAYED:
				case eGarvoDorEventType.BOLUS_DELAYED_ABORT:
					// Delayed boluses put Value1 / 100 into the extended amount and Value2 into
					// the duration; 120 and 90 give 1.20 U over 90 minutes.
					t = new cEventJSONCodec<cBolus>(new cBolus()
					{
						AmountOfImmediateBolusInU = 0,
						AmountOfExtendedBolusInU = (decimal)Value1 / 100,
						DurationInMin = Value2,
						BolusType = Resources.Constants.eBolusType.Unknown,
						Calculated = false,
						Cancelled = (GarvoDorEventType == eGarvoDorEventType.BOLUS_DELAYED_ABORT)
					},
						poPatientId,
						poEventDateTime,
						false,
						(int)Resources.Constants.eTherapyEvent.EXTENDED_BOLUS,
						null,
						"");
					t.IsRunning = (GarvoDorEventType == eGarvoDorEventType.BOLUS_DELAYED_RUNNING);
					break;
				case eGarvoDorEventType.BASAL_PROFILE_TEMP_RUNNING:
				case eGarvoDorEventType.BASAL_PROFILE_TEMP:
				case eGarvoDorEventType.BASAL_PROFILE_TEMP_ABORT:
					// Value1 is taken as a percentage and Value2 as minutes, unscaled; the rate in
					// U/h stays 0.
					t = new cEventJSONCodec<cBasalProfileTemp>(new cBasalProfileTemp()
					{
						Percent = (decimal)Value1,
						Minutes = (decimal)Value2,
						ValueInUPerH = 0
					},
						poPatientId,
						poEventDateTime,
						false,
						(int)Resources.Constants.eTherapyEvent.BASAL_RATE_CHANGE,
						null,
						"");
					t.IsRunning = (GarvoDorEventType == eGarvoDorEventType.BASAL_PROFILE_TEMP_RUNNING);
					break;
				case eGarvoDorEventType.BOLUS_COMBINED_RUNNING:
				case eGarvoDorEventType.BOLUS_COMBINED:
				case eGarvoDorEventType.BOLUS_COMBINED_ABORT:
					// Value1 is the total and Value2 the immediate part, so the extended part is
					// their difference; Value3 is the duration. For example, 500, 200 and 60 give
					// 2.00 U immediate and 3.00 U extended over 60 minutes.
					t = new cEventJSONCodec<cBolus>(new cBolus()
					{
						AmountOfImmediateBolusInU = (decimal)Value2 / 100,
						AmountOfExtendedBolusInU = (decimal)(Value1 - Value2) / 100,
						DurationInMin = Value3,
						BolusType = Resources.Constants.eBolusType.Unknown,
						Calculated = false,
						Cancelled = (GarvoDorEventType == eGarvoDorEventType.BOLUS_COMBINED_ABORT)
					},
						poPatientId,
						poEventDateTime,
						false,
						(int)Resources.Constants.eTherapyEvent.COMBINED_BOLUS,
						null,
						"");
					t.IsRunning = (GarvoDorEventType == eGarvoDorEventType.BOLUS_COMBINED_RUNNING);
					break;
				case eGarvoDorEventType.PRIMING_FINISHED:
				case eGarvoDorEventType.CANNULA_PRIMING_FINISHED:


					// Value1 is the priming amount in hundredths of a unit, and Value2 is stored
					// as the motion status unchanged.
					var oPriming = new cPriming();
					oPriming.MotionStatus = Value2;
					oPriming.PrimingAmount = (decimal)Value1 / 100;

					int iEventType;
					// Only on GarvoDor_15 do the two priming events map to separate patch and
					// cannula types. Every other version maps both of them to PRIMING.
					if (GarvoDorVersion == eGarvoDorVersion.GarvoDor_15 && GarvoDorEventType == eGarvoDorEventType.PRIMING_FINISHED)
					{
						// GarvoDor 1.5 has a separate modus for patch priming 
						// and the cannula priming (type 23 and 24)
						iEventType = (int)Resources.Constants.eTherapyEvent.PATCH_PRIMING;
					}
					else if (GarvoDorVersion == eGarvoDorVersion.GarvoDor_15 && GarvoDorEventType == eGarvoDorEventType.CANNULA_PRIMING_FINISHED)
					{
						iEventType = (int)Resources.Constants.eTherapyEvent.CANNULA_PRIMING;
					}
					else
					{
						// Older version (e.g. GarvoDor 1.3 use type 20
						iEventType = (int)Resources.Constants.eTherapyEvent.PRIMING;
					}


					t = new cEventJSONCodec<cPriming>(oPriming,
						poPatientId,
						poEventDateTime,
						false,
						iEventType,
						null,
						"");
					break;
				case eGarvoDorEventType.BOLUS_STEP_CHANGED:
					// The bolus step goes into the note text in units; Value1 = 10 gives 0.10.
					t = new cEventJSONCodec<cFormattedText>(new cFormattedText("IndicationBolusStepChanged", (decimal)Value1 / 100),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.NOTE,
															null,
															"");
					break;
				case eGarvoDorEventType.BASAL_PROFILE_CHANGED:
					{
						string ptActive;
						string ptInactive;
						// Throws ArgumentException unless Value1 is 3 or 10. The text gets the
						// inactive program first and the active program second.
						this.GetProfiles(out ptActive, out ptInactive);

						t = new cEventJSONCodec<cFormattedText>(new cFormattedText("IndicationBasalProfileChanged", ptInactive, ptActive),
																	poPatientId,
																	poEventDateTime,
																	false,
																	(int)Resources.Constants.eTherapyEvent.NOTE,
																	null,
																	"");
						break;
					}
				case eGarvoDorEventType.BASAL_PROFILE_A_CHANGED:
					// Value1 goes into the text raw, while Value2 and Value3 are divided by 100.
					// The same holds for program B below.
					t = new cEventJSONCodec<cFormattedText>(new cFormattedText("IndicationBasalProfileXChanged", cGarvoDorImportEntry.BASAL_PROGRAM_A, Value1, (decimal)Value2 / 100, (decimal)Value3 / 100),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.NOTE,
															null,
															"");
					break;
				case eGarvoDorEventType.BASAL_PROFILE_B_CHANGED:
					t = new cEventJSONCodec<cFormattedText>(new cFormattedText("IndicationBasalProfileXChanged", cGarvoDorImportEntry.BASAL_PROGRAM_B, Value1, (decimal)Value2 / 100, (decimal)Value3 / 100),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.NOTE,
															null,
															"");
					break;
				case eGarvoDorEventType.PUMP_MODE_CHANGED:
				case eGarvoDorEventType.DELIVERY_STATUS_CHANGED:
					// Both events map through IsPumpActive to an eEvent code, not an
					// eTherapyEvent, and the text holds the raw event type number, such as "14" or
					// "150".
					int iEvent = (this.IsPumpActive())
						? (int)Resources.Constants.eEvent.PumpChargerMode
						: (int)Resources.Constants.eEvent.PumpNotChargerMode;
					t = new cEventText(((int)GarvoDorEventType).ToString(),
												poPatientId,
												poEventDateTime,
												false,
												iEvent,
												null,
												"");
					break;
				case eGarvoDorEventType.REWIND_FINISHED:
					// Value1 and Value2 are passed raw under the key "NotSpecified" and recorded
					// as a cartridge change.
					t = new cEventJSONCodec<cFormattedText>(new cFormattedText("NotSpecified", Value1, Value2),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.CARTRIDGE_CHANGE,
															null,
															"");
					break;
				case eGarvoDorEventType.BATTERY_REMOVED:
					t = new cEventJSONCodec<cFormattedText>(new cFormattedText("IndicationBatteryRemoved"),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.NOTE,
															null,
															"");
					break;
				// Alarm cases: some pass raw values unscaled as format parameters, others pass
				// none.
				case eGarvoDorEventType.A_BATTERY_REMOVED:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmBatteryRemoved");
					break;
				case eGarvoDorEventType.A_BATTERY_EMPTY:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmBatteryEmpty", this.Value1);
					break;
				case eGarvoDorEventType.A_REUSABLE_ERROR:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmReusableError", this.Value1, this.Value2, this.Value3);
					break;
				case eGarvoDorEventType.A_NO_CARTRIDGE:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmNoCartridge");
					break;
				case eGarvoDorEventType.A_CARTRIDGE_EMPTY:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmCartridgeEmpty");
					break;
				case eGarvoDorEventType.A_OCCLUSION:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmOcclusion", this.Value1);
					break;
				case eGarvoDorEventType.A_AUTO_STOP:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmAutoStop");
					break;
				case eGarvoDorEventType.A_LIPO_DISCHARGED:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmLipoDischarged", this.Value1);
					break;
				case eGarvoDorEventType.A_BATTERY_REJECTED:
					t = CreateAlarm(poPatientId, poEventDateTime, "AlarmBatteryRejected", this.Value1);
					break;
				case eGarvoDorEventType.DATE_CHANGED:
					// The raw values are passed in reverse order, with 2000 added to Value3.
					t = new cEventJSONCodec<cDateChanged>(new cDateChanged(Value3 + 2000, Value2, Value1),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.DATE_CHANGE,
															null,
															"");
					break;
				case eGarvoDorEventType.TIME_CHANGED:
					// The three raw values are passed in their stored order, unchanged.
					t = new cEventJSONCodec<cTimeChanged>(new cTimeChanged(Value1, Value2, Value3),
															poPatientId,
															poEventDateTime,
															false,
															(int)Resources.Constants.eTherapyEvent.TIME_CHANGE,
															null,
															"");
					break;
				case eGarvoDorEventType.DAILY_TOTAL_INSULIN:
					{
						// Value2 forms the high 16 bits and Value1 the low part, then the sum is
						// divided by 100. For example, Value2 = 1 and Value1 = 100 give 65636,
						// which is 656.36 U. The two are added, not ORed, so a Value1 above 0xFFFF
						// carries into the high part.
						var dTotalDailyInsulin = (decimal)((Value2 << 16) + Value1) / 100;
						t = new cEventJSONCodec<cTotalDailyInsulin>(new cTotalDailyInsulin(dTotalDailyInsulin),
									poPatientId,
									poEventDateTime,
									false,
									(int)Resources.Constants.eTherapyEvent.TOTAL_DAILY_DOSE,
									null,
									"");
					}
					break;
				default:
					// Reached by every type without a case above, including the BACKUP members.
					throw new ArgumentOutOfRangeException();
			}

			// Set after the switch so that every branch's event carries the device counter.
			t.IndexOnDevice = this.CounterOrSequenceNumber;

			var entry = new sDeviceImportDataValue(t);

			return entry;
		}
	}
}
