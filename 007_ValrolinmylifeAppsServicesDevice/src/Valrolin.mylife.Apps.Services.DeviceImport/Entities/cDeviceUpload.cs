/*
 * Holds one device upload as the import sees it: device identity, patient, basal programs, events,
 * alarms and the pump-specific settings. Setting DeviceVersion resolves the version through
 * cDeviceImportHelper and creates default settings of the matching type. DeviceSettings then
 * deserializes JSON into the type that this version selects, so the version and DeviceTypeId must
 * be set before it. ContentEquals compares two uploads on their stored content and leaves out
 * identity and event lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Entities
{
    public class cDeviceUpload
    {
        /// <summary>
        /// Chains to the Guid constructor so the lists exist first, then runs the DeviceVersion
        /// setter, which may already create default settings.
        /// </summary>
        public cDeviceUpload(Guid poID, string ptVersion)
            : this(poID)
        {
            DeviceVersion = ptVersion;
        }

        public cDeviceUpload(Guid poID)
        {
            Id = poID;

            ActiveBasalProgramName = string.Empty;

            // The lists start empty, so a fresh upload can be filled without null checks and never
            // reaches the null-BasalPrograms case of ContentEquals.
            Events = new List<aEvent>();

            Alarms = new List<aEvent>();

            BasalPrograms = new List<cBasalProgram>();
        }

        public Guid Id { get; set; }
        public Guid PatientId { get; set; }
        public string ActiveBasalProgramName { get; set; }
        public string DeviceName { get; set; }
        public int DeviceTypeId { get; set; }
        public string DeviceSerialNumber { get; set; }

        private string mtVersion;
        public string DeviceVersion
        {
            get { return mtVersion; }
            // This can be set only while GarvodorSettings is still null. A version that maps to
            // GarvoDor_10 or GarvoDor_15 creates settings, so a second assignment then throws. An
            // unrecognised version leaves settings null and may be assigned again.
            set
            {
                if (GarvodorSettings != null)
                {
                    throw new InvalidOperationException("garvodor version already specified");
                }

                mtVersion = value;

                GarvodorVersion = cDeviceImportHelper.ConvertMasterSoftwareVersion(value, true);

                // Only the two listed versions get defaults, and GarvoDor_10 maps to the 11
                // settings class; any other value leaves GarvodorSettings null.
                switch (GarvodorVersion)
                {
                    case eGarvoDorVersion.GarvoDor_10:
                        GarvodorSettings = new cGarvodorSettings11();
                        break;
                    case eGarvoDorVersion.GarvoDor_15:
                        GarvodorSettings = new cGarvodorSettings15();
                        break;
                }
            }
        }

        /// <summary>
        /// This stays null until DeviceVersion has been set, and DeviceSettings reads it to choose
        /// the JSON target type.
        /// </summary>
        private eGarvoDorVersion? GarvodorVersion { get; set; }

        public List<aEvent> Alarms { get; set; }
        public List<aEvent> Events { get; set; }
        public List<cBasalProgram> BasalPrograms { get; set; }

        public DateTime UploadDateTime { get; set; }

        /// <summary>
        /// Sets the Garvodor settings 
        /// </summary>
        public string DeviceSettings
        {
            // For a non-GarvoDor device the JSON is ignored and the settings become null. For a
            // GarvoDor device, GarvoDor_15 deserializes as cGarvodorSettings15 and every other
            // version, Unknown included, as cGarvodorSettings11, replacing any defaults made by
            // DeviceVersion.
            set
            {
                if (DeviceTypeId != ((int)eDeviceType.GarvoDor))
                {
                    GarvodorSettings = null;
                }
                else
                {
                    if (GarvodorVersion == null)
                    {
                        throw new InvalidOperationException("version must be set before getting garvodor settings!");
                    }
                    if (GarvodorVersion == eGarvoDorVersion.GarvoDor_15)
                    {
                        GarvodorSettings = JSONDeserialize<cGarvodorSettings15>(value);
                    }
                    else
                    {
                        GarvodorSettings = JSONDeserialize<cGarvodorSettings11>(value);
                    }
                }
            }
        }

        public static T JSONDeserialize<T>(string ptGarvodorSettings)
        {
            return JsonConvert.DeserializeObject<T>(ptGarvodorSettings);
        }

        /// <summary>
        /// Only the DeviceVersion and DeviceSettings setters write this.
        /// </summary>
        public cGarvodorSettings GarvodorSettings { get; private set; }

        public long TimeDeltaInSeconds { get; internal set; }

        /// <summary>
        /// Returns true only when the scalar fields match and the time deltas differ by at most one
        /// second. Each basal program here must also have a same-named program there with identical
        /// entries. UploadDateTime is not compared either. Settings go through object.Equals, so
        /// two null settings match; otherwise the settings type's overridden Equals decides.
        /// </summary>
        public bool ContentEquals(cDeviceUpload poOtherDeviceUpload)
        {
            //we do NOT consider the following properties: Id, Alarms, Events
            if ((PatientId != poOtherDeviceUpload.PatientId) ||
                (DeviceName != poOtherDeviceUpload.DeviceName) ||
                (DeviceTypeId != poOtherDeviceUpload.DeviceTypeId) ||
                (DeviceSerialNumber != poOtherDeviceUpload.DeviceSerialNumber) ||
                (DeviceVersion != poOtherDeviceUpload.DeviceVersion) ||
                (ActiveBasalProgramName != poOtherDeviceUpload.ActiveBasalProgramName) ||
                !Equals(GarvodorSettings, poOtherDeviceUpload.GarvodorSettings)
            )
            {
                return false;
            }

            // Allows one second of tolerance: 3600 and 3601 match, while 3600 and 3602 do not.
            if (Math.Abs(TimeDeltaInSeconds - poOtherDeviceUpload.TimeDeltaInSeconds) > 1)
            {
                return false;
            }

            // A null list on either side, even on both, counts as a difference.
            if (BasalPrograms == null || poOtherDeviceUpload.BasalPrograms == null)
            {
                return false;
            }

            if (BasalPrograms.Count != poOtherDeviceUpload.BasalPrograms.Count)
            {
                return false;
            }

            foreach (cBasalProgram loBasalProgram in BasalPrograms)
            {
                // Programs are paired by name, taking the first match on the other side, so the
                // order of the lists does not matter.
                cBasalProgram loOtherBasalProgram =
                    poOtherDeviceUpload.BasalPrograms.FirstOrDefault(loEntry => loEntry.BasalProgramName == loBasalProgram.BasalProgramName);

                if (loOtherBasalProgram == null)
                {
                    return false;
                }

                // Both entry lists are sorted by Time, so entries stored in a different order
                // still compare equal.
                System.Linq.IOrderedEnumerable<cBasalProgramEntry> loEntries1 =
                    loBasalProgram.BasalProgramEntries.OrderBy(loEntry => loEntry.Time);

                System.Linq.IOrderedEnumerable<cBasalProgramEntry> loEntries2 =
                    loOtherBasalProgram.BasalProgramEntries.OrderBy(loEntry => loEntry.Time);

                // Walks both sorted sequences in step. A pair with a different Time or
                // UnitsPerHour, or one sequence ending before the other, means a difference.
                using (System.Collections.Generic.IEnumerator<cBasalProgramEntry> loEnumerator1 = loEntries1.GetEnumerator())
                using (System.Collections.Generic.IEnumerator<cBasalProgramEntry> loEnumerator2 = loEntries2.GetEnumerator())
                {
                    bool lbHasNext1 = loEnumerator1.MoveNext();
                    bool lbHasNext2 = loEnumerator2.MoveNext();

                    if (lbHasNext1 != lbHasNext2)
                    {
                        return false;
                    }

                    while (lbHasNext1 && lbHasNext2)
                    {
                        if (loEnumerator1.Current.Time != loEnumerator2.Current.Time ||
                            loEnumerator1.Current.UnitsPerHour != loEnumerator2.Current.UnitsPerHour)
                        {
                            return false;
                        }

                        lbHasNext1 = loEnumerator1.MoveNext();
                        lbHasNext2 = loEnumerator2.MoveNext();
                    }

                    if (lbHasNext1 != lbHasNext2)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
