/*
 * Global key-value settings; Key is the primary key, so each key is unique.
 */
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table("SETTINGS_GLOBAL")]
    public class cSettingsGlobal
    {
        [PrimaryKey]
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
