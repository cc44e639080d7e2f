/*
 * Holds a patient's therapy data behind properties with private backing fields and compares two
 * therapy records. ObjectsAreEqual treats the same reference as equal and one null side as
 * unequal. It then checks every member in declaration order and returns false at the first
 * difference.
 */
using System;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
  /// <summary>
  /// No member is marked IsRequired, so any member may be missing from a payload and then keeps its
  /// default: Guid.Empty, 0 or null.
  /// </summary>
  [DataContract]
  public class cPatientTherapyDTO : cDataTransferObjectBase
  {
    [DataMember(Name = "PatientTherapyId")]
    public Guid PatientTherapyId
    {
      get { return moPatientTherapyId; }
      set { moPatientTherapyId = value; }
    }
    private Guid moPatientTherapyId;

    /// <summary>
    /// PatientId is compared in ObjectsAreEqual like every other member, so two therapies with the
    /// same data but different patients are unequal.
    /// </summary>
    [DataMember(Name = "PatientId")]
    public Guid PatientId
    {
      get { return moPatientId; }
      set { moPatientId = value; }
    }
    private Guid moPatientId;

    /// <summary>
    /// DiabetesTherapyType and DiabetesType are plain ints, and this class puts no range on them.
    /// </summary>
    [DataMember(Name = "DiabetesTherapyType")]
    public int DiabetesTherapyType
    {
      get { return miDiabetesTherapyType; }
      set { miDiabetesTherapyType = value; }
    }
    private int miDiabetesTherapyType;

    [DataMember(Name = "DiabetesType")]
    public int DiabetesType
    {
      get { return miDiabetesType; }
      set { miDiabetesType = value; }
    }
    private int miDiabetesType;

    /// <summary>
    /// The three dates are nullable; null marks an unset date and compares equal only to null.
    /// </summary>
    [DataMember(Name = "DiagnosisDate")]
    public DateTime? DiagnosisDate
    {
      get { return mdtDiagnosisDate; }
      set { mdtDiagnosisDate = value; }
    }
    private DateTime? mdtDiagnosisDate;

    [DataMember(Name = "Insulin")]
    public string Insulin
    {
      get { return mtInsulin; }
      set { mtInsulin = value; }
    }
    private string mtInsulin;

    [DataMember(Name = "LongActingInsulin")]
    public string LongActingInsulin
    {
      get { return mtLongActingInsulin; }
      set { mtLongActingInsulin = value; }
    }
    private string mtLongActingInsulin;

    [DataMember(Name = "NameOfPhysician")]
    public string NameOfPhysician
    {
      get { return mtNameOfPhysician; }
      set { mtNameOfPhysician = value; }
    }
    private string mtNameOfPhysician;

    [DataMember(Name = "ShortActingInsulin")]
    public string ShortActingInsulin
    {
      get { return mtShortActingInsulin; }
      set { mtShortActingInsulin = value; }
    }
    private string mtShortActingInsulin;

    [DataMember(Name = "TherapyEnd")]
    public DateTime? TherapyEnd
    {
      get { return mdtTherapyEnd; }
      set { mdtTherapyEnd = value; }
    }
    private DateTime? mdtTherapyEnd;

    [DataMember(Name = "TherapyStart")]
    public DateTime? TherapyStart
    {
      get { return mdtTherapyStart; }
      set { mdtTherapyStart = value; }
    }
    private DateTime? mdtTherapyStart;

    [DataMember(Name = "Notes")]
    public string Notes
    {
      get { return mtNotes; }
      set { mtNotes = value; }
    }
    private string mtNotes;

    /// <summary>
    /// Every serialized member takes part here, so a new member must be added here too, or changes
    /// to it will not be seen.
    /// </summary>
    public static bool ObjectsAreEqual(cPatientTherapyDTO poTherapy1, cPatientTherapyDTO poTherapy2)
    {
      // Two null references are the same reference, so they return true here.
      if (ReferenceEquals(poTherapy1, poTherapy2))
      {
        return true;
      }

      if (ReferenceEquals(poTherapy1, null) || ReferenceEquals(poTherapy2, null))
      {
        return false;
      }

      if (poTherapy1.PatientTherapyId != poTherapy2.PatientTherapyId)
      {
        return false;
      }

      if (poTherapy1.PatientId != poTherapy2.PatientId)
      {
        return false;
      }

      if (poTherapy1.DiabetesTherapyType != poTherapy2.DiabetesTherapyType)
      {
        return false;
      }

      if (poTherapy1.DiabetesType != poTherapy2.DiabetesType)
      {
        return false;
      }

      // This is a lifted comparison on DateTime?: null against null is equal, null against a value
      // is unequal, and otherwise the ticks are compared with Kind ignored.
      if (poTherapy1.DiagnosisDate != poTherapy2.DiagnosisDate)
      {
        return false;
      }

      // The insulin strings compare ordinally and case-sensitively, and an empty string and null
      // differ.
      if (poTherapy1.Insulin != poTherapy2.Insulin)
      {
        return false;
      }

      if (poTherapy1.LongActingInsulin != poTherapy2.LongActingInsulin)
      {
        return false;
      }

      if (poTherapy1.NameOfPhysician != poTherapy2.NameOfPhysician)
      {
        return false;
      }

      if (poTherapy1.ShortActingInsulin != poTherapy2.ShortActingInsulin)
      {
        return false;
      }

      // TherapyEnd is compared before TherapyStart; the order changes nothing except which check
      // returns false first.
      if (poTherapy1.TherapyEnd != poTherapy2.TherapyEnd)
      {
        return false;
      }

      if (poTherapy1.TherapyStart != poTherapy2.TherapyStart)
      {
        return false;
      }

      if (poTherapy1.Notes != poTherapy2.Notes)
      {
        return false;
      }

      return true;
    }
  }
}
