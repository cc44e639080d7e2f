/*
 * Read-only contract for one timestamped medical reading, with a typed value and a note.
 */
using System;

namespace IxraRel.CommonDataModel {
    public interface IMedicalValue<out T> {
        string Note { get; }
        DateTime Timestamp { get; }
        T Value { get; }
    }
}
