/*
 * Two attributes for fields or properties validate numbers: blood glucose below 50 fails, and a
 * bolus outside 0 to 100 fails with a translated message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Services.Validation
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class cBloodGlucoseValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null passes. Other values are converted to decimal, so 49.9 fails and 50 passes.
            if (value != null && Convert.ToDecimal(value) < 50)
            {
                return new ValidationResult("das hat anicht geklappt");
            }
            return ValidationResult.Success;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class cBolusValueValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object poValue, ValidationContext poValidationContext)
        {
            int inMaxValue = 100;
            // Only a boxed decimal survives this cast. Any other type becomes null, and
            // comparisons against null are false, so the value passes.
            decimal? lodValue = poValue as decimal?;
            // Both bounds are inclusive: 0 and 100 pass, while -1 and 100.5 fail.
            if (lodValue > inMaxValue || lodValue < 0)
            {
                return new ValidationResult(MylifeTranslation.Val_BolusError);
            }
            return ValidationResult.Success;
        }
    }
}
