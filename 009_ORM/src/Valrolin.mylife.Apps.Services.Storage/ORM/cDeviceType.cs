/*
 * Maps DEVICE_TYPE rows; Id is a primary key without AutoIncrement, so the value set on the object
 * is the one stored.
 */
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cDeviceType
    {
        public const string TABLE_NAME = "DEVICE_TYPE";

        [PrimaryKey]
        public int Id { get; set; }

        public string SIDiaryDeviceTypeMappingId { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public string Manufacturer { get; set; }
    }
}
