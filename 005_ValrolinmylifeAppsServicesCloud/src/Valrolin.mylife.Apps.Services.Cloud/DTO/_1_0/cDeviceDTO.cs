/*
 * Carries one device record in the data contract and decides whether two records, or two arrays of
 * records, hold the same values. The single-record comparison checks each scalar member in turn
 * and returns false at the first difference. The array overload walks both arrays by index and
 * calls the single-record comparison for each pair.
 */
using System;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO._1_0
{
  /// <summary>
  /// Every member's serialized name is set explicitly in its DataMember attribute, so renaming a C#
  /// property does not change the name in the payload.
  /// </summary>
  [DataContract]
  public class cDeviceDTO : cDataTransferObjectBase
  {
    [DataMember(Name = "DeviceId", IsRequired = true)]
    public Guid DeviceId { get; set; }

    [DataMember(Name = "DeviceTypeId", IsRequired = true)]
    public int DeviceTypeId { get; set; }

    [DataMember(Name = "SerialNumber", IsRequired = true)]
    public string SerialNumber { get; set; }

   
    [DataMember(Name = "PatientId", IsRequired = true)]
    public Guid PatientId { get; set; }

    [DataMember(Name = "AddDate", IsRequired = true)]
    public Int64 AddDate { get; set; }

    [DataMember(Name = "RemoveDate")]
    public Int64? RemoveDate { get; set; }

    [DataMember(Name = "LastDeviceImportId")]
    public Guid? LastDeviceImportId { get; set; }


    public static bool ObjectsAreEqual(cDeviceDTO poDevice1, cDeviceDTO poDevice2)
    {
      // The same reference, including two nulls, counts as equal before any member is read.
      if (ReferenceEquals(poDevice1, poDevice2))
      {
        return true;
      }

      if (ReferenceEquals(poDevice1, null) || ReferenceEquals(poDevice2, null))
      {
        return false;
      }

      if (poDevice1.AddDate != poDevice2.AddDate)
      {
        return false;
      }

      if (poDevice1.DeviceId != poDevice2.DeviceId)
      {
        return false;
      }

      if (poDevice1.DeviceTypeId != poDevice2.DeviceTypeId)
      {
        return false;
      }

      if (poDevice1.PatientId != poDevice2.PatientId)
      {
        return false;
      }

      if (poDevice1.RemoveDate != poDevice2.RemoveDate)
      {
        return false;
      }

      if (poDevice1.SerialNumber != poDevice2.SerialNumber)
      {
        return false;
      }

      // The three branches give these results: both unset are equal, both set are equal only when
      // the Guids match, and one set with one unset is unequal.
      if (!poDevice1.LastDeviceImportId.HasValue && !poDevice2.LastDeviceImportId.HasValue)
      {
        // both null, continue deeper comparison
      }
      else if (poDevice1.LastDeviceImportId.HasValue && poDevice2.LastDeviceImportId.HasValue)
      {
        if (poDevice1.LastDeviceImportId != poDevice2.LastDeviceImportId)
        {
          return false;
        }
      }
      else
      {
        return false; // one of both is null
      }

      return true;
    }

    public static bool ObjectsAreEqual(cDeviceDTO[] paDevices1, cDeviceDTO[] paDevices2)
    {
      // Both null or the same array is equal, but only one null is not.
      if (paDevices1 == paDevices2)
      {
        return true;
      }
      if ((paDevices1 == null) || (paDevices2 == null))
      {
        return false;
      }

      if (paDevices1.Length != paDevices2.Length)
      {
        return false;
      }

      // The comparison is positional, so the same devices in another order, e.g. [A,B] against
      // [B,A], give false unless A and B are themselves equal.
      for (int liIndex = 0; liIndex < paDevices1.Length; liIndex++)
      {
        if (!ObjectsAreEqual(paDevices1[liIndex], paDevices2[liIndex]))
        {
          return false;
        }
      }

      return true;
    }
  }
}
