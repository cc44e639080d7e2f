/*
 * Maps BASAL_PROGRAM rows, each holding one rate segment of a named program for one device upload,
 * bounded by a start and an end minute of the day.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cBasalProgram
    {
        public const string TABLE_NAME = "BASAL_PROGRAM";

        public const string COLUMN_DeviceUploadId = "DeviceUploadId";

        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Indexed, like ProgramName, so rows for one upload can be found without scanning the
        /// whole table.
        /// </summary>
        [Indexed, Column(COLUMN_DeviceUploadId)]
        public Guid DeviceUploadId { get; set; }

        [Indexed]
        public string ProgramName { get; set; }

        public int MinuteOfDayStart { get; set; }

        public int MinuteOfDayEnd { get; set; }

        public decimal BasalRate { get; set; }
    }
}
