/*
 * Wraps an event whose device information is a flat JSON object and exposes it as a typed codec
 * value. Reading an existing event parses the JSON text into a key map, then hands the map and the
 * event type id to CreateInstance. Creating a new event runs the other way: it prepares the codec,
 * encodes it and stores the JSON text. GetInformationFromDevice re-encodes the current Value on
 * each call, so later property changes appear in the JSON it returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event
{
    public class cEventJSONCodec<T> : aEvent<T> where T : aJSONCodec, new()
    {
        protected Dictionary<string, Object> JSONEntries { get; set; }

        public bool IsValidJSON { get; set; }

        public cEventJSONCodec(aEvent poEvent): base(poEvent)
        {
            Dictionary<String, Object> loDecodedJSONResult;
            // Empty, blank or unparsable text still yields an empty map, so the codec's decoder
            // runs and reports invalid data by itself.
            IsValidJSON = TryGetJsonEntries(InformationFromDevice, out loDecodedJSONResult);
            JSONEntries = loDecodedJSONResult;

            Value = aJSONCodec.CreateInstance<T>(loDecodedJSONResult, EventTypeId);
        }

        public cEventJSONCodec(T poValue, Guid poPatientId, DateTime poEventDateTimeLocal, Boolean pbEventSourceIsManualEntry, Int32 piEventTypeId, List<eMarker> poMarkers = null, String ptUserComment = "")
            : base(poPatientId, poEventDateTimeLocal, pbEventSourceIsManualEntry, piEventTypeId, null, poMarkers, ptUserComment, "")
        {
            IsValidJSON = true;

            // Must come before Encode, because cBolus.Encode depends on the event type id set
            // here.
            aJSONCodec.PrepareNewCodec(poValue, piEventTypeId);

            Dictionary<String, Object> loJSONEntries = poValue.Encode();
            JSONEntries = loJSONEntries;
            InformationFromDevice = GetAsJson(loJSONEntries);

            Value = poValue;
        }

        public override String GetInformationFromDevice()
        {
            Dictionary<String, Object> loJSONEntries = Value.Encode();
            String loJSON = GetAsJson(loJSONEntries);
            return loJSON;
        }

        /// <summary>
        /// Writes each entry as a top-level property using the invariant culture. Values keep their
        /// own JSON types, so a string "1.5" stays a JSON string while a decimal stays a number.
        /// </summary>
        public static String GetAsJson(Dictionary<String, Object> phValues)
        {
            var loStringBuilder = new System.Text.StringBuilder();
            using (JsonWriter loJsonWriter = new JsonTextWriter(new StringWriter(loStringBuilder)))
            {
                loJsonWriter.Culture = CultureInfo.InvariantCulture;
                loJsonWriter.WriteStartObject();
                foreach (KeyValuePair<String, Object> loEntry in phValues)
                {
                    loJsonWriter.WritePropertyName(loEntry.Key);
                    loJsonWriter.WriteValue(loEntry.Value);
                }
                loJsonWriter.WriteEndObject();
            }

            String loJSON = loStringBuilder.ToString();
            return loJSON;
        }

        public static Boolean TryGetJsonEntries(String ptValue, out Dictionary<String, Object> poResult)
        {
            poResult = new Dictionary<String, Object>();

            if (String.IsNullOrWhiteSpace(ptValue))
            {
                return false;
            }

            try
            {
                var loJsonReader = new JsonTextReader(new StringReader(ptValue));
                // Decimal parsing keeps fractional numbers exact for the Convert.ToDecimal calls
                // in the codecs.
                loJsonReader.FloatParseHandling = FloatParseHandling.Decimal;
                loJsonReader.Culture = CultureInfo.InvariantCulture;
                while (loJsonReader.Read())
                {
                    // Only the token right after each property name is taken as its value.
                    // Integers arrive as Int64 and are converted later by the codec helpers.
                    if (loJsonReader.TokenType == JsonToken.PropertyName && loJsonReader.Value != null)
                    {
                        var loPropertyName = (String) loJsonReader.Value;
                        if (loJsonReader.Read())
                        {
                            poResult.Add(loPropertyName, loJsonReader.Value);
                        }
                    }
                }
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }
    }
}
