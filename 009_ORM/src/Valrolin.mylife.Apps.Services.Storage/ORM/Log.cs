/*
 * Maps one row of the LOG table; Id is marked AutoIncrement, so the database assigns it on insert,
 * and each entry carries a time, severity, source and message.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table("LOG")]
    public class cLog
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public DateTime DateTime { get; set; }



        public eLogSeverity Severity { get; set; }

        public string Source { get; set; }

        public string Message { get; set; }
    }
}
