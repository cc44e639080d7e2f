/*
 * Maps DISTRIBUTOR rows holding contact data. LastEditTimeStamp is indexed under a named column,
 * and its setter gives an Unspecified-kind value the Utc kind while leaving null and
 * already-kinded values as they are.
 */
using System;
using Newtonsoft.Json;
using SQLite;


namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    /// <summary>
    /// The table name is written as a literal and repeated in TABLE_NAME, so changing one means
    /// changing the other.
    /// </summary>
    [Table("DISTRIBUTOR")]
    public class cDistributor
    {
        public const string TABLE_NAME = "DISTRIBUTOR";
        public const string COLUMN_LAST_EDIT_TIMESTAMP = "LastEditTimeStamp";
        public const string COLUMN_COUNTRY = "Country";

        [PrimaryKey]
        public int Id { get; set; }


        public string CountryIsoAlpha2 { get; set; }

        [Indexed, Column(COLUMN_LAST_EDIT_TIMESTAMP)]
        public DateTime? LastEditTimeStamp
        {
            // A value with Unspecified kind comes back with the same ticks and the Utc kind; a
            // Local value stays Local and is not converted.
            set { mdtLastEditTimeStamp = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtLastEditTimeStamp; }
        }

        DateTime? mdtLastEditTimeStamp;

        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string Address { get; set; }

        [Column(COLUMN_COUNTRY)]
        public string Country { get; set; }

        public string Phone1 { get; set; }

        public string Phone2 { get; set; }

        public string Fax { get; set; }

        public string Email1 { get; set; }

        public string Email2 { get; set; }

        public string Contact { get; set; }
    }
}
