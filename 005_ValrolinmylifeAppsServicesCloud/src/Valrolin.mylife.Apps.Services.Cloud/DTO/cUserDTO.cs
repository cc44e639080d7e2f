/*
 * Holds a user's id, login and country. It does not derive from cDataTransferObjectBase, so the
 * JSON serialize extensions do not apply to it.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
  [DataContract]
  public class cUserDTO
  {
    [DataMember(Name = "Id")]
    public string Id { get; set; }

    [DataMember(Name = "Login")]
    public string Login { get; set; }

    [DataMember(Name = "Country")]
    public cCountryDTO Country { get; set; }
  }
}
