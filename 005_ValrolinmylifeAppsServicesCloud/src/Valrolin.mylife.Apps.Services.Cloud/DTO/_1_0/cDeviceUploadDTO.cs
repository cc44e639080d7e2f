/*
 * Holds the data of one pump upload, including its basal programs and two optional settings
 * objects, and compares two uploads member by member. The comparison handles the reference and
 * null cases first. It then joins the scalar checks and the nested comparers for the basal
 * programs and both settings objects with &&, so evaluation stops at the first mismatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO._1_0
{
  /// <summary>
  /// Class that encapsulates all data from a pump upload. It only contains values and variables with a setter.
  /// </summary>
  [DataContract]
  public class cDeviceUploadDTO : cDataTransferObjectBase
  {
    [DataMember(Name = "Id", IsRequired = true)]
    public Guid Id { get; set; }

    [DataMember(Name = "PatientId", IsRequired = true)]
    public Guid PatientId { get; set; }

    [DataMember(Name = "BasalPrograms", IsRequired = true)]
    public List<cBasalProgramDTO> BasalPrograms { get; set; }

    [DataMember(Name = "DeviceName", IsRequired = true)]
    public string DeviceName { get; set; }

    /// <summary>
    /// Unlike its neighbours, this member is not required, so a payload without it still
    /// deserializes and the int keeps its default of 0.
    /// </summary>
    [DataMember(Name = "DeviceTypeId")]
    public int DeviceTypeId { get; set; }

    [DataMember(Name = "DeviceSerialNumber", IsRequired = true)]
    public string DeviceSerialNumber { get; set; }

    [DataMember(Name = "ActiveBasalProgramName", IsRequired = true)]
    public string ActiveBasalProgramName { get; set; }

    [DataMember(Name = "UploadDateTime", IsRequired = true)]
    public Int64 UploadDateTime { get; set; }

    /// <summary>
    /// This member is optional; when a payload does not contain it, it stays null.
    /// </summary>
    [DataMember(Name = "OmnipodSettings")]
    public cOmnipodSettingsDTO OmnipodSettings { get; set; }

    /// <summary>
    /// The serialized name is GarvodorSettings although the property is GarvodorSettings11, so
    /// payloads must use the former.
    /// </summary>
    [DataMember(Name = "GarvodorSettings")]
    public cGarvodorSettingsDTO11 GarvodorSettings11 { get; set; }

    public static bool ObjectsAreEqual(cDeviceUploadDTO poDeviceUpload1, cDeviceUploadDTO poDeviceUpload2)
    {
      if (ReferenceEquals(poDeviceUpload1, poDeviceUpload2))
      {
        return true;
      }

      if (ReferenceEquals(poDeviceUpload1, null) || ReferenceEquals(poDeviceUpload2, null))
      {
        return false;
      }

      // Null handling inside the nested collections and settings objects is left to their own
      // ObjectsAreEqual methods.
      return poDeviceUpload1.Id == poDeviceUpload2.Id &&
            poDeviceUpload1.DeviceSerialNumber == poDeviceUpload2.DeviceSerialNumber &&
            poDeviceUpload1.ActiveBasalProgramName == poDeviceUpload2.ActiveBasalProgramName &&
            cBasalProgramDTO.ObjectsAreEqual(poDeviceUpload1.BasalPrograms, poDeviceUpload2.BasalPrograms) &&
            poDeviceUpload1.PatientId == poDeviceUpload2.PatientId &&
            poDeviceUpload1.UploadDateTime == poDeviceUpload2.UploadDateTime &&
            poDeviceUpload1.DeviceName == poDeviceUpload2.DeviceName &&
            poDeviceUpload1.DeviceTypeId == poDeviceUpload2.DeviceTypeId &&
            cOmnipodSettingsDTO.ObjectsAreEqual(poDeviceUpload1.OmnipodSettings, poDeviceUpload2.OmnipodSettings) &&
            cGarvodorSettingsDTO.ObjectsAreEqual(poDeviceUpload1.GarvodorSettings11, poDeviceUpload2.GarvodorSettings11);
    }
  }
}
