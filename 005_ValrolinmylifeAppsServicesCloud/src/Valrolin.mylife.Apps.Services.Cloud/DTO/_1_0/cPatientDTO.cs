/*
 * Carries a patient record with personal data, a profile, a therapy and a device list, and
 * compares two patients. ObjectsAreEqual first handles the reference and null cases. It then
 * requires the devices, profile and therapy to match through their own comparers, and only then
 * checks the scalar members one by one, returning false at the first difference. Most members are
 * properties over private backing fields, but the two sync timestamps are public fields.
 */
using System;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO._1_0
{
  [DataContract]
  public class cPatientDTO : cDataTransferObjectBase
  {
    /// <summary>
    /// These are public fields rather than properties, but they are still serialized because they
    /// carry DataMember.
    /// </summary>
    [DataMember(Name = "LastClientSyncTimeStamp")]
    public DateTime LastClientSyncTimeStamp;

    [DataMember(Name = "LastServerSyncTimeStamp")]
    public DateTime LastServerSyncTimeStamp;

    /// <summary>
    /// No member here is marked IsRequired, so a payload may omit any of them and the member keeps
    /// its default, e.g. Guid.Empty for Id or null for the names.
    /// </summary>
    [DataMember(Name = "Id")]
    public Guid Id
    {
      get { return mId; }
      set { mId = value; }
    }
    private Guid mId;

    [DataMember(Name = "FirstName")]
    public string FirstName
    {
      get { return mtFirstName; }
      set { mtFirstName = value; }
    }
    private string mtFirstName;

    [DataMember(Name = "MiddleName")]
    public string MiddleName
    {
      get { return mtMiddleName; }
      set { mtMiddleName = value; }
    }
    private string mtMiddleName;

    [DataMember(Name = "LastName")]
    public string LastName
    {
      get { return mtLastName; }
      set { mtLastName = value; }
    }
    private string mtLastName;

    [DataMember(Name = "Gender")]
    public int Gender
    {
      get { return miGender; }
      set { miGender = value; }
    }
    private int miGender;

    [DataMember(Name = "DateOfBirth")]
    public DateTime? DateOfBirth
    {
      get { return mdtDateOfBirth; }
      set { mdtDateOfBirth = value; }
    }
    private DateTime? mdtDateOfBirth;

    [DataMember(Name = "EmailAddress")]
    public string EmailAddress
    {
      get { return mtEmailAddress; }
      set { mtEmailAddress = value; }
    }
    private string mtEmailAddress;

    [DataMember(Name = "PhoneNumber1")]
    public string PhoneNumber1
    {
      get { return mtPhoneNumber1; }
      set { mtPhoneNumber1 = value; }
    }
    private string mtPhoneNumber1;

    [DataMember(Name = "PhoneNumber2")]
    public string PhoneNumber2
    {
      get { return mtPhoneNumber2; }
      set { mtPhoneNumber2 = value; }
    }
    private string mtPhoneNumber2;

    /// <summary>
    /// Height and Weight are decimal, so equality is numeric: 1.70m equals 1.700m in the comparison
    /// below.
    /// </summary>
    [DataMember(Name = "Height")]
    public decimal Height
    {
      get { return mdHeight; }
      set { mdHeight = value; }
    }
    private decimal mdHeight;

    [DataMember(Name = "Weight")]
    public decimal Weight
    {
      get { return mdWeight; }
      set { mdWeight = value; }
    }
    private decimal mdWeight;

    [DataMember(Name = "Street")]
    public string Street
    {
      get { return mtStreet; }
      set { mtStreet = value; }
    }
    private string mtStreet;

    [DataMember(Name = "Notes")]
    public string Notes
    {
      get { return mtNotes; }
      set { mtNotes = value; }
    }
    private string mtNotes;

    [DataMember(Name = "PatientProfile")]
    public cPatientProfileDTO PatientProfile
    {
      get { return moPatientProfile; }
      set { moPatientProfile = value; }
    }
    private cPatientProfileDTO moPatientProfile;

    [DataMember(Name = "PatientTherapy")]
    public cPatientTherapyDTO PatientTherapy
    {
      get { return moPatientTherapy; }
      set { moPatientTherapy = value; }
    }
    private cPatientTherapyDTO moPatientTherapy;

    /// <summary>
    /// The device list has no DataMember attribute, so data contract serialization neither writes
    /// nor reads it, yet it is still part of ObjectsAreEqual.
    /// </summary>
    public cDeviceDTO[] Devices
    {
      get { return maDevices; }
      set { maDevices = value; }
    }
    private cDeviceDTO[] maDevices;

    [DataMember(Name="OnlineId")]
    public Guid OnlineId 
    { 
      get { return moOnlineId; } 
      set { moOnlineId = value; } 
    }

    private Guid moOnlineId;

    [DataMember(Name="OnlineUserId")]
    public Guid OnlineUserId 
    { 
      get { return moOnlineUserId; } 
      set { moOnlineUserId = value; } 
    }

    private Guid moOnlineUserId;

    [DataMember(Name="PatientConsentConfirmationDate")]
    public Int64? PatientConsentConfirmationDate 
    { 
      get { return mdtPatientConsentConfirmationDate; } 
      set { mdtPatientConsentConfirmationDate = value; } 
    }

    /// <summary>
    /// This field is protected rather than private, and ObjectsAreEqual reads it directly; it holds
    /// the same value as the property.
    /// </summary>
    protected Int64? mdtPatientConsentConfirmationDate;

    public static bool ObjectsAreEqual(cPatientDTO poPatient1, cPatientDTO poPatient2)
    {
      if (ReferenceEquals(poPatient1, poPatient2))
      {
        return true;
      }

      if (ReferenceEquals(poPatient1, null) || ReferenceEquals(poPatient2, null))
      {
        return false;
      }

      // The nested comparisons run first, and if any of them fails, the else branch returns false
      // without looking at the scalar members. For devices, two null arrays count as equal and
      // order matters.
      if (cDeviceDTO.ObjectsAreEqual(poPatient1.Devices, poPatient2.Devices) &&
          cPatientProfileDTO.ObjectsAreEqual(poPatient1.PatientProfile, poPatient2.PatientProfile) &&
          cPatientTherapyDTO.ObjectsAreEqual(poPatient1.PatientTherapy, poPatient2.PatientTherapy))
      {
        // Nullable DateTime comparison treats both null as equal and one null as unequal, and
        // otherwise compares the values.
        if (poPatient1.DateOfBirth != poPatient2.DateOfBirth)
        {
          return false;
        }

        // String checks are ordinal and case-sensitive, so 'abc' and 'ABC' differ.
        if (poPatient1.EmailAddress != poPatient2.EmailAddress)
        {
          return false;
        }

        if (poPatient1.FirstName != poPatient2.FirstName)
        {
          return false;
        }

        if (poPatient1.Gender != poPatient2.Gender)
        {
          return false;
        }

        if (poPatient1.Height != poPatient2.Height)
        {
          return false;
        }

        if (poPatient1.Id != poPatient2.Id)
        {
          return false;
        }

        if (poPatient1.LastName != poPatient2.LastName)
        {
          return false;
        }

        if (poPatient1.MiddleName != poPatient2.MiddleName)
        {
          return false;
        }

        if (poPatient1.Notes != poPatient2.Notes)
        {
          return false;
        }

        if (poPatient1.PhoneNumber1 != poPatient2.PhoneNumber1)
        {
          return false;
        }

        if (poPatient1.PhoneNumber2 != poPatient2.PhoneNumber2)
        {
          return false;
        }

        if (poPatient1.Street != poPatient2.Street)
        {
          return false;
        }

        if (poPatient1.Weight != poPatient2.Weight)
        {
          return false;
        }

        // DateTime equality compares ticks and ignores Kind, so two timestamps with the same ticks
        // but a different Kind count as equal.
        if (poPatient1.LastClientSyncTimeStamp != poPatient2.LastClientSyncTimeStamp)
        {
          return false;
        }

        if (poPatient1.LastServerSyncTimeStamp != poPatient2.LastServerSyncTimeStamp)
        {
          return false;
        }

        // OnlineId and OnlineUserId are compared as Guids, so unset values on both sides
        // (Guid.Empty) match.
        if (poPatient1.OnlineId != poPatient2.OnlineId)
        {
          return false;
        }

        if (poPatient1.OnlineUserId != poPatient2.OnlineUserId)
        {
          return false;
        }

        if (poPatient1.mdtPatientConsentConfirmationDate != poPatient2.mdtPatientConsentConfirmationDate)
        {
          return false;
        }

        // This point is reached only when the nested objects and every scalar listed above agree.
        return true;
      }
      else
      {
        return false;
      }
    }
  }
}
