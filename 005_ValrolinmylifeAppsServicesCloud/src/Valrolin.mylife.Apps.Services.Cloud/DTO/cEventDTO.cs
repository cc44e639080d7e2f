/*
 * Extends the base event record with a device index, a device id and two flags, and adds a CRC32
 * checksum and a field-by-field equality check. CalculateChecksumFn feeds the bytes of the fields
 * to cCRC.CRC32 in a fixed order. IsChecksumValid compares that result with the stored
 * CRC32Checksum, so anyone who changes a hashed field must store a new checksum, or validation
 * fails. ObjectsAreEqual compares each listed field, and the list overload reuses it per item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Cloud.Utils;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
	public class cEventDTO : _1_0.cEventDTO
	{
		[DataMember(Name = "IndexOnDevice", IsRequired = false)]
		public uint? IndexOnDevice { get; set; }

	    [DataMember(Name = "DeviceId", IsRequired = false)]
	    public Guid? DeviceId { get; set; }

	    [DataMember(Name = "IsRunning", IsRequired = false)]
	    public bool IsRunning { get; set; }

        [DataMember(Name = "NotForIOB", IsRequired = false)]
        public bool NotForIOB { get; set; }

        /// <summary>
        /// Argument order is part of the result: reordering or adding fields changes the checksum
        /// of every stored event. A null IndexOnDevice or DeviceId is hashed as 0 or Guid.Empty, so
        /// null and an explicit 0 give the same checksum.
        /// </summary>
        public static uint CalculateChecksumFn(cEventDTO poEvent)
		{
            return cCRC.CRC32(
                BitConverter.GetBytes(poEvent.EventDateTime),
                BitConverter.GetBytes(poEvent.LastEditTimeStamp),
                poEvent.EventId.ToByteArray(),
                BitConverter.GetBytes(poEvent.EventSourceIsManualEntry),
                BitConverter.GetBytes(poEvent.EventTypeId),
                cCRC.ToByteArray(poEvent.InformationFromDevice),
                poEvent.PatientId.ToByteArray(),
                cCRC.ToByteArray(poEvent.UserComment),
                cCRC.ToByteArray(poEvent.Value),
                cCRC.ToByteArray(poEvent.Marker),
                BitConverter.GetBytes(poEvent.BgValueType),
                BitConverter.GetBytes(poEvent.IndexOnDevice ?? 0),
                (poEvent.DeviceId ?? Guid.Empty).ToByteArray(),
                BitConverter.GetBytes(poEvent.IsRunning),
                BitConverter.GetBytes(poEvent.NotForIOB)
            );
		}

		public bool IsChecksumValid()
		{
			// Returns false as soon as any hashed field differs from the values the stored
			// checksum was computed from.
			return CalculateCRC32checksum() == CRC32Checksum;
		}

        public uint CalculateCRC32checksum()
        {
            return CalculateChecksumFn(this);
        }

        public static bool ObjectsAreEqual(cEventDTO poEvent1, cEventDTO poEvent2)
		{
		    // Same reference, including both null, counts as equal before any field is read.
		    if (Object.ReferenceEquals(poEvent1, poEvent2))
			{
				return true;
			}

            if ((Object.ReferenceEquals(poEvent1, null)) || (Object.ReferenceEquals(poEvent2, null)))
			{
				return false;
			}

		    // Unlike the checksum, this also compares Deleted and the stored CRC32Checksum.
		    // Nullable fields use lifted ==, so a null IndexOnDevice and a 0 differ here, even
		    // though they hash the same.
		    if ((poEvent1.EventSourceIsManualEntry == poEvent2.EventSourceIsManualEntry) &&
		        (poEvent1.CRC32Checksum == poEvent2.CRC32Checksum) &&
		        (poEvent1.EventDateTime == poEvent2.EventDateTime) &&
		        (poEvent1.LastEditTimeStamp == poEvent2.LastEditTimeStamp) &&
		        (poEvent1.EventId == poEvent2.EventId) &&
		        (poEvent1.EventTypeId == poEvent2.EventTypeId) &&
		        (poEvent1.PatientId == poEvent2.PatientId) &&
		        (poEvent1.InformationFromDevice == poEvent2.InformationFromDevice) &&
		        (poEvent1.Value == poEvent2.Value) &&
		        (poEvent1.UserComment == poEvent2.UserComment) &&
		        (poEvent1.Marker == poEvent2.Marker) &&
		        (poEvent1.Deleted == poEvent2.Deleted) &&
		        (poEvent1.BgValueType == poEvent2.BgValueType) &&
		        (poEvent1.IndexOnDevice == poEvent2.IndexOnDevice) &&
		        (poEvent1.DeviceId == poEvent2.DeviceId) &&
		        (poEvent1.IsRunning == poEvent2.IsRunning) &&
                (poEvent1.NotForIOB == poEvent2.NotForIOB))
		    {
		        return true;
		    }

		    return false;
		}

		public static bool ObjectsAreEqual(IEnumerable<cEventDTO> paEvents1, IEnumerable<cEventDTO> paEvents2)
		{
			// Hands the single-event overload to the base helper as the per-item comparer.
			return cDataTransferObjectBase.ObjectsAreEqual(paEvents1, paEvents2, ObjectsAreEqual);
		}
	}
}
