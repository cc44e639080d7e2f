/*
 * Maps key-value settings scoped to an app profile through ProfileId. Key and ProfileId are
 * indexed but not unique, and Id alone is the primary key, so nothing here stops a key repeating
 * within one profile.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cSettingsAppProfile
    {
        public const string TABLE_NAME = "SETTINGS_APP_PROFILE";

        public const string COLUMN_ProfileId = "ProfileId";

        [PrimaryKey]
        public Guid Id { get; set; }

        [Indexed]
        public string Key { get; set; }

        [Indexed, Column(COLUMN_ProfileId)]
        public Guid ProfileId { get; set; }

        public string Value { get; set; }

      
    }
}
