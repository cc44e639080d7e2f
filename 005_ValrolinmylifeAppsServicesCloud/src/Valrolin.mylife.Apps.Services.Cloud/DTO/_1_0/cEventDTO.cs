/*
 * Describes one patient event with a CRC-32 checksum and compares events field by field.
 * CalculateChecksumFn turns the content fields into byte arrays and passes them in a fixed order
 * to cCRC.CRC32. CalculateChecksum is a settable delegate slot for such a function and is not a
 * data member. ObjectsAreEqual compares single events, and it compares sequences of events by
 * passing the single-event comparer to a three-argument ObjectsAreEqual.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Cloud.Utils;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO._1_0
{
  [DataContract]
  public class cEventDTO : cDataTransferObjectBase
  {
    [DataMember(Name = "EventId", IsRequired = true)]
    public Guid EventId { get; set; }

    [DataMember(Name = "EventDateTime", IsRequired = true)]
    public Int64 EventDateTime { get; set; }

    [DataMember(Name = "LastEditTimeStamp", IsRequired = true)]
    public Int64 LastEditTimeStamp { get; set; }

    [DataMember(Name = "EventSourceIsManualEntry", IsRequired = true)]
    public bool EventSourceIsManualEntry { get; set; }

    [DataMember(Name = "EventTypeId", IsRequired = true)]
    public int EventTypeId { get; set; }
   
    [DataMember(Name = "InformationFromDevice", IsRequired = true)]
    public string InformationFromDevice { get; set; }

    [DataMember(Name = "PatientId", IsRequired = true)]
    public Guid PatientId { get; set; }

    [DataMember(Name = "UserComment", IsRequired = false)]
    public string UserComment { get; set; }

    [DataMember(Name = "Value", IsRequired = true)]
    public string Value { get; set; }

    [DataMember(Name = "Marker", IsRequired = false)]
    public string Marker { get; set; }

    [DataMember(Name = "Deleted", IsRequired = false)]
    public bool Deleted { get; set; }

    [DataMember(Name = "BgValueType", IsRequired = false)]
    public int BgValueType { get; set; }

    /// <summary>
    /// The value is stored as sent, and nothing in this class recomputes it or checks it against
    /// the content.
    /// </summary>
    [DataMember(Name = "CRC32Checksum", IsRequired = true)]
    public UInt32 CRC32Checksum { get; set; }

    /// <summary>
    /// This property has no DataMember attribute, so data contract serialization leaves it out.
    /// </summary>
    public Func<cEventDTO, UInt32> CalculateChecksum { get; set; }

    public static UInt32 CalculateChecksumFn(cEventDTO poEvent)
    {
      // The argument order fixes the checksum: reordering or adding fields changes every result,
      // and checksums stored earlier would then no longer match. Deleted and CRC32Checksum are not
      // inputs, so toggling Deleted keeps the same checksum. Numbers and bools are encoded by
      // BitConverter in the machine's byte order, and Guids by ToByteArray.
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
        BitConverter.GetBytes(poEvent.BgValueType)
        );
    }

    public static bool ObjectsAreEqual(cEventDTO poEvent1, cEventDTO poEvent2)
    {
      if (ReferenceEquals(poEvent1, poEvent2))
      {
        return true;
      }

      if (ReferenceEquals(poEvent1, null) || ReferenceEquals(poEvent2, null))
      {
        return false;
      }

      if (poEvent1.EventSourceIsManualEntry != poEvent2.EventSourceIsManualEntry)
      {
        return false;
      }

      // When both checksums were computed from their contents, differing content usually fails
      // here already. The field checks below still catch a checksum collision and a differing
      // Deleted flag, which the checksum does not cover.
      if (poEvent1.CRC32Checksum != poEvent2.CRC32Checksum)
      {
        return false;
      }

      if (poEvent1.EventDateTime != poEvent2.EventDateTime)
      {
        return false;
      }

      if (poEvent1.LastEditTimeStamp != poEvent2.LastEditTimeStamp)
      {
        return false;
      }

      if (poEvent1.EventId != poEvent2.EventId)
      {
        return false;
      }

      if (poEvent1.EventTypeId != poEvent2.EventTypeId)
      {
        return false;
      }

      if (poEvent1.PatientId != poEvent2.PatientId)
      {
        return false;
      }

      // String fields compare by value, ordinally and case-sensitively, and null equals only null.
      if (poEvent1.InformationFromDevice != poEvent2.InformationFromDevice)
      {
        return false;
      }

      if (poEvent1.Value != poEvent2.Value)
      {
        return false;
      }

      if (poEvent1.UserComment != poEvent2.UserComment)
      {
        return false;
      }

      if (poEvent1.Marker != poEvent2.Marker)
      {
        return false;
      }

      if (poEvent1.Deleted != poEvent2.Deleted)
      {
        return false;
      }

      if (poEvent1.BgValueType != poEvent2.BgValueType)
      {
        return false;
      }

      return true;
    }

    public static bool ObjectsAreEqual(IEnumerable<cEventDTO> paEvents1, IEnumerable<cEventDTO> paEvents2)
    {
      // The method group passed here resolves to the single-event overload, which serves as the
      // element comparer.
      return ObjectsAreEqual(paEvents1, paEvents2, ObjectsAreEqual);
    }
  }
}
