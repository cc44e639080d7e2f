/*
 * Holds an integer carbohydrate amount with its timestamp and optional note.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public class CarbValue : MedicalValue<int>
    {
        public CarbValue(int value, DateTime timeStamp, string note = null) : base(value, timeStamp, note)
        {
        }
    }
}
