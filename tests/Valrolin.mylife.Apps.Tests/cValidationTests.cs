/*
 * Tests the boundaries of the blood glucose and bolus validation attributes: each case passes a
 * decimal to GetValidationResult and counts only ValidationResult.Success as valid.
 */
using System.ComponentModel.DataAnnotations;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Validation;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    // 011: the range rules of the data entry's values
    public class cValidationTests
    {
        [Theory]
        [InlineData(49.9, false)]
        [InlineData(50, true)]
        public void BloodGlucoseBelowFiftyIsRejected(double pdValue, bool pbValid)
        {
            // Attribute arguments cannot be decimal constants, so values arrive as double and are
            // cast, e.g. 49.9 becomes 49.9m.
            ValidationResult loResult = new cBloodGlucoseValidationAttribute().GetValidationResult((decimal)pdValue, new ValidationContext(new object()));
            Assert.Equal(pbValid, loResult == ValidationResult.Success);
        }

        /// <summary>
        /// Both ends, 0 and 100, are accepted; values 0.1 outside are rejected.
        /// </summary>
        [Theory]
        [InlineData(-0.1, false)]
        [InlineData(0, true)]
        [InlineData(100, true)]
        [InlineData(100.1, false)]
        public void BolusOutsideZeroToHundredIsRejected(double pdValue, bool pbValid)
        {
            ValidationResult loResult = new cBolusValueValidationAttribute().GetValidationResult((decimal)pdValue, new ValidationContext(new object()));
            Assert.Equal(pbValid, loResult == ValidationResult.Success);
            // Rejected bolus values must also carry the translated error message.
            if (!pbValid) Assert.Equal(MylifeTranslation.Val_BolusError, loResult.ErrorMessage);
        }
    }
}
