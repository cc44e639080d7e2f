/*
 * Base for timed medical values: stores value, timestamp and note once, with setters open only to
 * subclasses.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public abstract class MedicalValue<T> : IMedicalValue<T>
    {
        protected MedicalValue(T value, DateTime timestamp, string note = null)
        {
            Value = value;
            Timestamp = timestamp;
            Note = note;
        }

        public string Note { get; protected set; }
        public DateTime Timestamp { get; protected set; }

        /// <summary>
        /// Virtual so subclasses can compute it.
        /// </summary>
        public virtual T Value { get; protected set; }
    }
}
