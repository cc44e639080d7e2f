/*
 * Carries one distributor's name, contact and address data together with an edit timestamp and a
 * Deleted flag. Every member is an optional data member, and the ToOrm extension copies the record
 * into the storage type.
 */
using System;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
  [DataContract]
  public class cValrolinDistributorDTO : cDataTransferObjectBase
  {
    /// <summary>
    /// The key is an int, unlike the Guid ids of the other DTOs.
    /// </summary>
    [DataMember(Name = "Id")]
    public int Id { get; set; }

    [DataMember(Name = "LastEditTimeStamp")]
    public DateTime LastEditTimeStamp { get; set; }

    [DataMember(Name = "Name1")]
    public string Name1 { get; set; }

    [DataMember(Name = "Name2")]
    public string Name2 { get; set; }

    [DataMember(Name = "Address")]
    public string Address { get; set; }

    [DataMember(Name = "Country")]
    public string Country { get; set; }

    [DataMember(Name = "Phone1")]
    public string Phone1 { get; set; }

    [DataMember(Name = "Phone2")]
    public string Phone2 { get; set; }

    [DataMember(Name = "Fax")]
    public string Fax { get; set; }

    [DataMember(Name = "Email1")]
    public string Email1 { get; set; }

    [DataMember(Name = "Email2")]
    public string Email2 { get; set; }

    [DataMember(Name = "Contact")]
    public string Contact { get; set; }

    /// <summary>
    /// This flag travels with the record, but ToOrm does not copy it.
    /// </summary>
    [DataMember(Name = "Deleted")]
    public bool Deleted { get; set; }
  }
}
