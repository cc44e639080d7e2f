/*
 * Pairs a timestamp with a decimal bolus amount in one mutable object, filled by its constructor
 * and open to change afterwards.
 */
using System;

namespace Valrolin.mylife.Apps.Services.UIService
{
    public class cLastBolusConfirmationDialogModel
    {
        public DateTime Timestamp { get; set; }
        public decimal LastBolus { get; set; }

        public cLastBolusConfirmationDialogModel(DateTime pdtTimeStamp, decimal pdLastBolus)
        {
            Timestamp = pdtTimeStamp;
            LastBolus = pdLastBolus;
        }
    }
}
