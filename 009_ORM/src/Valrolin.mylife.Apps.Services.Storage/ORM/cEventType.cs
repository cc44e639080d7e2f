/*
 * Maps EVENT_TYPE rows, each describing one kind of event: how its value is typed, the allowed
 * value list, the unit, the minimum and maximum, the labels and the icon. PatientId ties the type
 * to its owner.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    /// <summary>
    /// The table name is a literal here, with no TABLE_NAME constant as in the other mappings.
    /// </summary>
    [Table("EVENT_TYPE")]
    public class cEventType
    {
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Filed with empty Guid (i.e. 000000-00000000-0000-0000-..) means  global event 
        /// i.e. event for all patients
        /// </summary>
        public Guid PatientId { get; set; }

        public eEventValueType ValueType { get; set; }

        public string ValueList { get; set; }

        public string Unit { get; set; }

        public string Description { get; set; }

        public string DescriptionLabel { get; set; }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public string EventIconPath { get; set; }


    }
}
