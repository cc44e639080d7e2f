using Newtonsoft.Json;
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Exception;
using System.Linq;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using System.Text.RegularExpressions;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip
{
    /// <summary>
    /// Represents a zip entry
    /// </summary>
    /// <typeparam name="T">The polymorphic type of the entry</typeparam>
    public abstract class aZipEntry<T>
    {
        #region Constants

        private static readonly Encoding ENCODING = Encoding.UTF8;
        private const string ENTRY_PATTERN_PATIENT = "{0}_{1}_v{2}.json";
        private const string REGEX_PATTERN_PATIENT = "{0}_{1}_v(.*)\\.json";
        private const string ENTRY_PATTERN_GLOBAL = "{0}_v{1}.json";
        private const string REGEX_PATTERN_GLOBAL = "{0}_v(.*)\\.json";

        /// <summary>
        /// Deserializer function delegate
        /// </summary>
        protected delegate List<T> DeserializerFunction(string ptVersion);

        /// <summary>
        /// Serializer function delegate
        /// </summary>
        protected delegate string SerializerFunction(List<T> poList, string ptCurrentVersion);

        #endregion Constants

        #region Fields

        private Regex moRegex;
        private string mtEntryNameLatestVersion;
        private int miCurrentVersion;
        private Guid? moPatientId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the map of functions which can deserialize entry json for different versions
        /// </summary>
        protected abstract Dictionary<string, DeserializerFunction> DeserializerMap { get; }
        /// <summary>
        /// Gets the map of functions which can serialize entry json to different versions
        /// </summary>
        protected abstract Dictionary<string, SerializerFunction> SerializerMap { get; }

        /// <summary>
        /// Gets the latest version this entry supports
        /// </summary>
        public abstract string LatestVersion { get; }

        /// <summary>
        /// Gets the zip entry prefix. Every file for this entry type will start with this prefix
        /// </summary>
        public abstract string ZipEntryPrefix { get; }

        /// <summary>
        /// Gets or sets the archive which contains this entry
        /// </summary>
        public aZipArchive Archive { get; private set; }

        #endregion Properties

        #region Methodes

        /// <summary>
        /// Initializes a new instance of the <see cref="aZipEntry{T}"/> class
        /// </summary>
        /// <param name="poArchive">The archive which contains this entry</param>
        /// <param name="poPatient">The identifier of the patient we want to create zip entry for</param>
        public aZipEntry(aZipArchive poArchive, Guid poPatient)
        {
            this.Archive = poArchive;
            moRegex = new System.Text.RegularExpressions.Regex(string.Format(REGEX_PATTERN_PATIENT, ZipEntryPrefix, poPatient));
            moPatientId = poPatient;
            SetVersion(LatestVersion, poPatient);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="aZipEntry{T}"/> class
        /// </summary>
        /// <param name="poArchive">The archive which contains this entry</param>
        public aZipEntry(aZipArchive poArchive)
        {
            this.Archive = poArchive;
            moRegex = new System.Text.RegularExpressions.Regex(string.Format(REGEX_PATTERN_GLOBAL, ZipEntryPrefix));
            SetVersion(LatestVersion);
        }

        /// <summary>
        /// Gets the current version of the entry
        /// </summary>
        public string Version
        {
            get
            {
                return cArchiveEntryHelper.GetVersionString(miCurrentVersion);
            }
        }

        /// <summary>
        /// Sets the latest version of the entry, or the global version
        /// </summary>
        /// <param name="ptVersion">The version to be set</param>
        public void SetVersion(string ptVersion)
        {
            mtEntryNameLatestVersion = string.Format(ENTRY_PATTERN_GLOBAL, ZipEntryPrefix, ptVersion);
            miCurrentVersion = cArchiveEntryHelper.GetVersionNumber(ptVersion);
        }

        /// <summary>
        /// Sets the latest version of the entry for a specific peer
        /// </summary>
        /// <param name="ptVersion">The version to be set</param>
        /// <param name="poPatientId">The identifier of the patient</param>
        public void SetVersion(string ptVersion, Guid poPatientId)
        {
            mtEntryNameLatestVersion = string.Format(ENTRY_PATTERN_PATIENT, ZipEntryPrefix, poPatientId, ptVersion);
            miCurrentVersion = cArchiveEntryHelper.GetVersionNumber(ptVersion);
        }

        /// <summary>
        /// Extracts the current version of the entry
        /// </summary>
        /// <returns>The extracted version</returns>
        public string ExtractCurrentVersion()
        {
            ZipArchiveEntry loZipEntry;
            string ltVersion;
            if (TryFindZipEntry(out loZipEntry, out ltVersion))
                return ltVersion;
            return null;
        }

        /// <summary>
        /// Merges the current entry with the base data coming from a different but compatible entry
        /// </summary>
        /// <param name="poEntry">The entry we want to use as a base of the merge - this is usually coming
        /// from a different device originally (<b>downloaded from the cloud</b>)</param>
        public virtual void MergeWithLastVersionBase(aZipEntry<T> poEntry)
        {
            // This implementation does nothing
        }

        /// <summary>
        /// Tries to find the zip file entry associated
        /// </summary>
        /// <param name="poZipEntry">Zip entry associate</param>
        /// <param name="ptVersion">Zip entry version</param>
        /// <returns><b>true</b> if found otherwise <b>false</b></returns>
        private bool TryFindZipEntry(out ZipArchiveEntry poZipEntry, out string ptVersion)
        {
            foreach (var loZipEntry in Archive.Archive.Entries)
            {
                Match loMatch = moRegex.Match(loZipEntry.Name);
                if (loMatch.Success)
                {
                    ptVersion = loMatch.Groups[1].Value;
                    poZipEntry = loZipEntry;
                    return true;
                }
            }

            ptVersion = null;
            poZipEntry = null;

            return false;
        }

        /// <summary>
        /// Puts the specified list into the archive
        /// </summary>
        /// <param name="poList">The list we want to put</param>
        public void PutList(IEnumerable<T> poList)
        {
            ZipArchiveEntry loZipEntry;
            string ltVersion;
            if (TryFindZipEntry(out loZipEntry, out ltVersion))
            {
                loZipEntry.Delete();
            };

            string ltJson = Serialize(poList, ltVersion, cArchiveEntryHelper.GetVersionString(miCurrentVersion));

            loZipEntry = Archive.Archive.CreateEntry(mtEntryNameLatestVersion, CompressionLevel.Optimal);
            using (var loWriter = new StreamWriter(loZipEntry.Open(), ENCODING))
            {
                loWriter.Write(ltJson);
            }
        }

        /// <summary>
        /// Puts the specified object into the archive
        /// </summary>
        /// <param name="poObject">The object we want to put</param>
        public void PutObject(T poObject)
        {
            List<T> loList = new List<T>();
            loList.Add(poObject);

            PutList(loList);
        }

        /// <summary>
        /// Converts the entry to the specified version
        /// </summary>
        /// <param name="ptVersion">The version we want <b>Attention:</b> be careful!
        /// You can't convert backwards</param>
        public void ConvertToVersion(string ptVersion)
        {
            ZipArchiveEntry loZipEntry;
            string ltVersion;
            if (!TryFindZipEntry(out loZipEntry, out ltVersion))
                return;

            List<T> loList;
            TryGetList(out loList);
            if (moPatientId.HasValue)
                this.SetVersion(ptVersion, moPatientId.Value);
            else
                this.SetVersion(ptVersion);

            // Note: We do not check if the list gets successfuly retrieved since
            // if the list retrieval fails, there is no content to convert
            if (loList == null || loList.Count == 0)
                return;

            PutList(loList);
        }

        /// <summary>
        /// Tries to extract the list from the archive
        /// </summary>
        /// <param name="poList">The extracted list</param>
        /// <returns><b>true</b> if the list could be extracted otherwise <b>false</b></returns>
        public bool TryGetList(out List<T> poList)
        {
            ZipArchiveEntry loZipEntry;
            string ltVersion;
            if (TryFindZipEntry(out loZipEntry, out ltVersion))
            {
                string ltSerializedData;
                using (var loReader = new StreamReader(loZipEntry.Open(), ENCODING))
                {
                    ltSerializedData = loReader.ReadToEnd();
                }

                poList = Deserialize(ltVersion, ltSerializedData);
                return true;
            }

            poList = null;
            return false;
        }

        /// <summary>
        /// Gets the list from within the archive
        /// </summary>
        /// <returns>The retrieved list</returns>
        /// <exception cref="cZipFileLoadNoZipEntryException">Thrown if there is no zip entry for this entry type</exception>
        public List<T> GetList()
        {
            List<T> loList;
            if (TryGetList(out loList))
                return loList;

            throw new cZipFileLoadNoZipEntryException(ZipEntryPrefix);
        }

        /// <summary>
        /// Tries to extract the object from the archive
        /// </summary>
        /// <param name="poObject">The extracted object</param>
        /// <returns>
        /// <b>true</b> if the object could be extracted otherwise <b>false</b>
        /// </returns>
        public bool TryGetObject(out T poObject)
        {
            List<T> loList;
            if (TryGetList(out loList))
            {
                if (loList != null)
                {
                    foreach (T loObject in loList)
                    {
                        poObject = loObject;
                        return true;
                    }
                }
            }

            poObject = default(T);
            return false;
        }

        /// <summary>
        /// Gets the object from the archive
        /// </summary>
        /// <returns>The retrieved object</returns>
        public T GetObject()
        {
            T loObject;
            if (TryGetObject(out loObject))
                return loObject;

            throw new cZipFileLoadNoZipEntryException(ZipEntryPrefix);
        }

        /// <summary>
        /// Serializes the specified list.
        /// Delegates the serialization to the version specific serialize function which was
        /// registered specifically for this entry
        /// </summary>
        /// <param name="poList">The object we want to serialize</param>
        /// <param name="ptCurrentVersion">The current version of the entry</param>
        /// <param name="ptTargetVersion">The version we want the entry to have after the serialization</param>
        /// <returns>The serialized object</returns>
        /// <exception cref="cVersionNotSupportedException">Thrown if the type itself doesn't support the target
        /// version m_tVersion, or the version specific serializer function hasn't been registered for this entry</exception>
        protected string Serialize(IEnumerable<T> poList,
            string ptCurrentVersion,
            string ptTargetVersion)
        {
            SerializerFunction loVersionSpecificSerializeFunc;
            if (SerializerMap != null)
            {
                if (SerializerMap.TryGetValue(ptTargetVersion,
                    out loVersionSpecificSerializeFunc))
                {
                    return loVersionSpecificSerializeFunc(poList.ToList(), ptCurrentVersion);
                }
            }

            throw new cVersionNotSupportedException<T>(ptTargetVersion, this);
        }

        /// <summary>
        /// Deserializes the specified serialized data.
        /// Delegates the deserialization to the version specific deserialize function which was
        /// registered specifically for this entry
        /// </summary>
        /// <param name="ptVersion">The current version of the entry</param>
        /// <param name="ptSerializedData">The serialized data we want to deserialize</param>
        /// <returns>The deserialized object</returns>
        /// <exception cref="cVersionNotSupportedException">Thrown if the type itself doesn't support the target
        /// version m_tVersion, or the version specific deserializer function hasn't been registered for this entry</exception>
        protected List<T> Deserialize(string ptVersion, string ptSerializedData)
        {
            DeserializerFunction loVersionSpecificDeserializeFunc;
            if (DeserializerMap != null)
            {
                if (DeserializerMap.TryGetValue(ptVersion, out loVersionSpecificDeserializeFunc))
                {
                    return loVersionSpecificDeserializeFunc(ptSerializedData);
                }
            };

            throw new cVersionNotSupportedException<T>(ptVersion, this);
        }

        /// <summary>
        /// Extracts the patient identifier
        /// </summary>
        /// <param name="ptZipEntryPrefix">The zip entry prefix for which to extract the identifier</param>
        /// <param name="poArchive">The archive in which to search</param>
        /// <returns>The extracted identifier</returns>
        /// <exception cref="cZipFileLoadNoZipEntryException">Thrown if the entry doesn't maintain patient information.</exception>
        /// <exception cref="cZipFileLoadAmbiguousZipEntryException">Thrown if the entry contains more than one patient identifier.</exception>
        internal static Guid ExtractPatientId(string ptZipEntryPrefix, ZipArchive poArchive)
        {
            // We try to extract the peer identifier from the first such entry we find in the zip archive
            string ltRegexPattern = "^" + ptZipEntryPrefix + @"_(?<patientId>[^_]{36})_v(.*)\.json$";

            Regex loRegex = new Regex(ltRegexPattern);

            var loMatches = from loZipEntry in poArchive.Entries
                            select new
                            {
                                loZipEntry,
                                loMatch = loRegex.Match(loZipEntry.Name)
                            }
                            into loTempGrouping
                            where loTempGrouping.loMatch.Success
                            select new
                            {
                                loZipEntry = loTempGrouping.loZipEntry,
                                loMatch = loTempGrouping.loMatch
                            };

            using (var loEnumerator = loMatches.GetEnumerator())
            {
                // If nothing matches, then we didn't find the entry.. therefore we throw an exception
                if (loEnumerator.MoveNext())
                {
                    Guid loGuid;
                    if (!Guid.TryParse(loEnumerator.Current.loMatch.Groups["patientId"].Value, out loGuid))
                    {
                        throw new cZipFileLoadNoZipEntryException("patient");
                    }

                    // If there's another match we throw an exception since the archive seems to
                    // maintain information about more than one user
                    if (loEnumerator.MoveNext())
                    {
                        throw new cZipFileLoadAmbiguousZipEntryException(loEnumerator.Current.loZipEntry);
                    }

                    return loGuid;
                }

                throw new cZipFileLoadNoZipEntryException("patient");
            }
        }

        #endregion Methodes
    }
}
