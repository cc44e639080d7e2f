/*
 * Turns an event's flat key/value map into typed properties and back. Codecs read from stored data
 * come from CreateInstance, which sets the event type id before calling the subclass TryDecode and
 * records its outcome in IsDataValid. Codecs built in code go through PrepareNewCodec before
 * Encode. The static TryGet helpers look up one key and convert its value with the invariant
 * culture. They return false and a default value when the key is missing or the conversion throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public abstract class aJSONCodec
    {
        protected Int32 EventTypeId { get; set; }

        public static T CreateInstance<T>(Dictionary<String, Object> poJSONEntries, Int32 piEventTypeId) where T : aJSONCodec, new()
        {
            var loResult = new T();
            // Set before TryDecode because decoders read it; cBolus picks which amount keys to
            // require from this id.
            loResult.EventTypeId = piEventTypeId;
            try
            {
                loResult.IsDataValid = loResult.TryDecode(poJSONEntries);
            }
            catch (Exception)
            {
                // Any exception from a decoder becomes IsDataValid = false, so callers always get
                // an instance back, even for malformed input.
                loResult.IsDataValid = false;
            }
            return loResult;
        }

        /// <summary>
        /// Gives a codec built in code the event type id, which cBolus.Encode reads to choose its
        /// keys, and marks it valid without any decoding.
        /// </summary>
        public static void PrepareNewCodec(aJSONCodec poCodec, Int32 piEventTypeId)
        {
            poCodec.EventTypeId = piEventTypeId;
            poCodec.IsDataValid = true;
        }

        protected abstract Boolean TryDecode (Dictionary<String, Object> poJSONEntries);

        public abstract Dictionary<String, Object> Encode();

        /// <summary>
        /// Wraps a converter so that a stored null gives a null result without calling the
        /// converter. The nullable TryGetDecimal uses this to keep null apart from zero.
        /// </summary>
        private static Func<Object, IFormatProvider, Nullable<T>> NullableConverter<T>(Func<Object, IFormatProvider, T> poConverter) where T : struct
        {
            return (poVal, poFormatProvider) =>
            {
                if (poVal == null)
                {
                    return default(T?);
                }
                return poConverter(poVal, poFormatProvider);
            };
        }

        public static Boolean TryGetString(Dictionary<String, Object> poEntries, String ptKey, out String ptValue)
        {
            return TryGetValue(poEntries, ptKey, Convert.ToString, out ptValue) ;
        }

        public static Boolean TryGetDecimal(Dictionary<String, Object> poEntries, String ptKey, out Decimal pdValue)
        {
            return TryGetValue(poEntries, ptKey, Convert.ToDecimal, out pdValue);
        }

        public static Boolean TryGetDecimal(Dictionary<String, Object> poEntries, String ptKey, out Decimal? pdValue)
        {
            return TryGetValue(poEntries, ptKey, NullableConverter<Decimal>(Convert.ToDecimal), out pdValue);
        }

        public static Boolean TryGetInteger(Dictionary<String, Object> poEntries, String ptKey, out Int32 piValue)
        {
            return TryGetValue<Int32>(poEntries, ptKey, Convert.ToInt32, out piValue);
        }

        public static Boolean TryGetBoolean(Dictionary<String, Object> poEntries, String ptKey, out Boolean pbValue)
        {
            return TryGetValue<Boolean>(poEntries, ptKey, Convert.ToBoolean, out pbValue);
        }

        /// <summary>
        /// Returns true only when the key exists and the converter succeeds. Conversion errors are
        /// logged with the key, the value and both types, and are not rethrown.
        /// </summary>
        protected static Boolean TryGetValue<T>(Dictionary<String, Object> poEntries, String ptKey, Func<Object, IFormatProvider, T> poConverter, out T poValue)
        {
            Object loResult;
            if (poEntries.TryGetValue(ptKey, out loResult))
            {
                try
                {
                    poValue = poConverter(loResult, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception loException)
                {
                    var ltExceptionMessage = String.Format("Error while while converting Key:{0} = Value:{1} from Type {2} to Type {3}", ptKey, loResult, loResult?.GetType(), typeof(T));
                    cLogger.LogException<aJSONCodec>(loException, ltExceptionMessage);
                }
            }
            poValue = default(T);
            return false;
        }

        /// <summary>
        /// Set only by CreateInstance or PrepareNewCodec; a codec made with new and passed to
        /// neither stays false.
        /// </summary>
        public Boolean IsDataValid { get; private set; }
    }
}
