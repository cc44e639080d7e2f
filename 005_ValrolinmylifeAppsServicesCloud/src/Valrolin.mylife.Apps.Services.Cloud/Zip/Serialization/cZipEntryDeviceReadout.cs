using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Zip;
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization
{
    /// <summary>
    /// Zip entry class for the device raedout
    /// </summary>
    public class cZipEntryDeviceReadout : aZipEntry<cDeviceUploadDTO>
    {
        #region Constants

        private const string VERSION_1_0 = "1_0";
        private const string VERSION_1_5 = "1_5";

        #endregion Constants

        #region Fields

        private Dictionary<string, DeserializerFunction> moDeserializers;
        private Dictionary<string, SerializerFunction> moSerializers;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the zip entry prefix
        /// </summary>
        public override string ZipEntryPrefix
        {
            get { return cConstants.cZipEntryPrefix.DEVICE_READOUT; }
        }

        /// <summary>
        /// Gets the latest version this entry supports
        /// </summary>
        public override string LatestVersion
        {
            get { return VERSION_1_5; }
        }

        /// <summary>
        /// Gets the map of functions responsible to deserialize
        /// the entry
        /// </summary>
        protected override Dictionary<string, DeserializerFunction> DeserializerMap
        {
            get
            {
                return moDeserializers;
            }
        }

        /// <summary>
        /// Gets the map of functions responsible to serialize
        /// the entry
        /// </summary>
        protected override Dictionary<string, SerializerFunction> SerializerMap
        {
            get
            {
                return moSerializers;
            }
        }

        #endregion Properties

        #region Methodes

        /// <summary>
        /// Initializes a new instance of the <see cref="cZipEntryDeviceReadout"/> class
        /// </summary>
        /// <param name="poArchive">The archive which contains this entry</param>
        /// <param name="poPatient">The identifier of the patient to create entry for</param>
        public cZipEntryDeviceReadout(aZipArchive poArchive, Guid poPatient)
            : base(poArchive, poPatient)
        {
            // We are creating maps which hold version specific functions responsible
            // to deserialize and serialize the entry.
            // 
            // *Note* This is the only part which we need to override when we want to implement a new version
            Dictionary<string, DeserializerFunction> loDeserializers =
                new Dictionary<string, DeserializerFunction>();

            // Register version specific deserializer functions
            loDeserializers.Add(VERSION_1_0, Deserialize_1_0);
            loDeserializers.Add(VERSION_1_5, Deserialize_1_5);

            moDeserializers = loDeserializers;

            // Register version specific serializer functions
            Dictionary<string, SerializerFunction> loSerializers =
                new Dictionary<string, SerializerFunction>();

            loSerializers.Add(VERSION_1_0, Serialize_1_0);
            loSerializers.Add(VERSION_1_5, Serialize_1_5);

            moSerializers = loSerializers;
        }

        /// <summary>
        /// Serializes the specified list.
        /// </summary>
        /// <param name="poList">The list.</param>
        /// <param name="ptCurrentVersion">Current version (not used).</param>
        /// <returns>The JSON string.</returns>
        protected static string Serialize_1_0(IEnumerable<cDeviceUploadDTO> poList, string ptCurrentVersion)
        {
            return cDataTransferExtensions.JsonSerialize(poList);
        }

        /// <summary>
        /// Serializes the specified list.
        /// </summary>
        /// <param name="poList">The list.</param>
        /// <param name="ptCurrentVersion">Current version (not used).</param>
        /// <returns></returns>
        protected static string Serialize_1_5(IEnumerable<cDeviceUploadDTO> poList, string ptCurrentVersion)
        {
            return cDataTransferExtensions.JsonSerialize(poList);
        }

        /// <summary>
        /// Deserializes the specified JSON string.
        /// </summary>
        /// <param name="ptJSONData">The JSON data.</param>
        /// <returns>The resulting list.</returns>
        protected static List<cDeviceUploadDTO> Deserialize_1_0(string ptJSONData)
        {
            List<cDeviceUploadDTO> loResult = cDataTransferExtensions.
                JsonDeserialize<List<cDeviceUploadDTO>>(ptJSONData);

            return loResult;
        }

        /// <summary>
        /// Deserializes the specified JSON string.
        /// </summary>
        /// <param name="ptJSONData">The JSON string.</param>
        /// <returns>The resulting list.</returns>
        protected static List<cDeviceUploadDTO> Deserialize_1_5(string ptJSONData)
        {
            List<cDeviceUploadDTO> loResult = cDataTransferExtensions.
                JsonDeserialize<List<cDeviceUploadDTO>>(ptJSONData);

            return loResult;
        }

        #endregion Methodes
    }
}
