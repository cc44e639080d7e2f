/*
 * Carries the bolus calculator's inputs, settings and results as plain strings, one property each.
 * The names mention mg/dl or grams, but nothing here converts or checks the text.
 */
namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cBolusCalculatorInfoViewParameter
    {
        public cBolusCalculatorInfoViewParameter()
        {
            
        }

        public string EnteredBGInMgDl {get; set;}

        public string EnteredCarbohydrates { get; set;}

        public string TargetBGValueInMgPerDl { get; set;}

        public string CorrectionFactorValueInMgPerDlPerU { get; set; }

        public string ICRatioValueInGCarbs { get; set;}

        public string IoB { get; set;}

        public string CorrectionBolus { get; set;}

        public string MealBolus {get;set;}

        public string SuggestedBolus { get; set;}
    }
}
