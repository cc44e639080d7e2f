using System.ComponentModel.DataAnnotations;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Validation;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    public class cResourcesTests
    {
        [Fact]
        public void AppLanguageGivesEnglishTextAndDefaultForUnknownKey()
        {
            cAppLanguage loLanguage = new cAppLanguage();
            Assert.Equal("About", loLanguage["About"]);
            Assert.Equal("Pump cannula blocked.\n\nPlease follow the instructions in the Pump User Guide.", loLanguage.GetString("AlarmAutoStop", "x"));
            Assert.Equal("fallback", loLanguage.GetString("NoSuchKey", "fallback"));
            Assert.False(loLanguage.TryGetString("NoSuchKey", out string ltText));
        }

        [Theory]
        [InlineData(49.9, false)]
        [InlineData(50, true)]
        public void BloodGlucoseBelowFiftyIsRejected(double pdValue, bool pbValid)
        {
            ValidationResult loResult = new cBloodGlucoseValidationAttribute().GetValidationResult((decimal)pdValue, new ValidationContext(new object()));
            Assert.Equal(pbValid, loResult == ValidationResult.Success);
        }

        [Theory]
        [InlineData(-0.1, false)]
        [InlineData(0, true)]
        [InlineData(100, true)]
        [InlineData(100.1, false)]
        public void BolusOutsideZeroToHundredIsRejected(double pdValue, bool pbValid)
        {
            ValidationResult loResult = new cBolusValueValidationAttribute().GetValidationResult((decimal)pdValue, new ValidationContext(new object()));
            Assert.Equal(pbValid, loResult == ValidationResult.Success);
            if (!pbValid) Assert.Equal(MylifeTranslation.Val_BolusError, loResult.ErrorMessage);
        }
    }
}
