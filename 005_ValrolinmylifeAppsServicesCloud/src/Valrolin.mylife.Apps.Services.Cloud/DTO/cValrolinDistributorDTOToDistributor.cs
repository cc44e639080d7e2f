/*
 * Maps a distributor DTO onto the storage layer's cDistributor by copying twelve members one to
 * one.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
  public static class cValrolinDistributorDTOToDistributor
  {
    /// <summary>
    /// When this is called on null, it throws NullReferenceException as soon as the initializer
    /// reads Address. Deleted is not among the copied members.
    /// </summary>
    public static cDistributor ToOrm(this cValrolinDistributorDTO poSelf)
    {
      var lo = new cDistributor
      {
        Address = poSelf.Address,
        Contact = poSelf.Contact,
        Country = poSelf.Country,
        Email1 = poSelf.Email1,
        Email2 = poSelf.Email2,
        Fax = poSelf.Fax,
        Id = poSelf.Id,
        LastEditTimeStamp = poSelf.LastEditTimeStamp,
        Name1 = poSelf.Name1,
        Name2 = poSelf.Name2,
        Phone1 = poSelf.Phone1,
        Phone2 = poSelf.Phone2,
      };

      return lo;
    }
  }
}
