/*
 * xUnit checks of the shared calculations: bolus sums, warnings and input errors, the linear
 * run-out of insulin on board, conversion between mg/dL and mmol/L, and epoch ticks read as UTC.
 * Every bolus case goes through Calculate, whose fixed target, correction factor and carb ratio
 * let each expected number be traced by hand.
 */
using System;
using System.Globalization;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.BolusCalculator;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    public class cCommonTests
    {
        // target 120 mg/dL, correction factor 30 mg/dL per U, 10 g carbs per U
        static cBolusCalculatorResult Calculate(decimal? pdBG, decimal? pdCarbs, decimal? pdIOB)
        {
            // BasedOnWeight means mg/dL, as 10 stays 10 in the converter test.
            return new cBolusCalculator(120, 30, 10, eBloodGlucoseUnit.BasedOnWeight) { EnteredBloodGlucose = pdBG, EnteredCarbs = pdCarbs, IOB = pdIOB }.calculateBolus();
        }

        [Fact]
        public void BolusCalculatorAddsCorrectionAndMealAndSubtractsIOB()
        {
            // (180 - 120) / 30 = 2.0 U correction, 65 / 10 = 6.5 U meal, less 0.5 U on board
            cBolusCalculatorResult loResult = Calculate(180, 65, 0.5m);
            Assert.True(loResult.CalculationSucceeded);
            Assert.Equal(2.0m, loResult.CalculatedCorrectionBolus);
            Assert.Equal(6.5m, loResult.CalculatedMealBolus);
            Assert.Equal(8.0m, loResult.CalculatedBolusSum);
            Assert.Null(loResult.Warnings);

            // below target: (90 - 120) / 30 = -1.0 U lowers the meal bolus; more IOB than bolus gives 0, no BG and no IOB warn
            Assert.Equal(2.0m, Calculate(90, 30, null).CalculatedBolusSum);
            // -1.0 + 3.0 - 5 = -3.0 U, which must come out as 0, not a negative dose.
            Assert.Equal(0m, Calculate(90, 30, 5).CalculatedBolusSum);
            // The warnings are compared in order, so a missing BG is expected before a missing
            // IOB.
            Assert.Equal(new[] { cBolusCalculator.BOLUS_CALCULATOR_WARN_NO_BG, cBolusCalculator.BOLUS_CALCULATOR_WARN_NO_IOB }, Calculate(null, 25, null).Warnings);
        }

        [Fact]
        public void BolusCalculatorRejectsMissingAndOutOfRangeInput()
        {
            Assert.Equal(new[] { cBolusCalculator.BOLUS_CALCULATOR_NO_INPUT }, Calculate(null, null, 1).Errors);
            cBolusCalculatorResult loResult = Calculate(40, 300, -1);
            Assert.False(loResult.CalculationSucceeded);
            Assert.Null(loResult.CalculatedBolusSum);
            // 40 mg/dL, -1 U and 300 g each break a limit; the errors are expected in the order
            // BG, IOB, carbs, not the order of the arguments.
            Assert.Equal(new[] { cBolusCalculator.BOLUS_CALCULATOR_ERR_BG_LOW, cBolusCalculator.BOLUS_CALCULATOR_ERR_IOB_LOW, cBolusCalculator.BOLUS_CALCULATOR_ERR_CARBS_HIGH }, loResult.Errors);
            // A target of 250 alone is rejected, with valid carbs and no BG.
            Assert.Equal(new[] { cBolusCalculator.BOLUS_CALCULATOR_ERR_TARGETBG_HIGH }, new cBolusCalculator(250, 30, 10, eBloodGlucoseUnit.BasedOnWeight) { EnteredCarbs = 10 }.calculateBolus().Errors);
        }

        [Fact]
        public void IOBCalculatorLetsInsulinRunOutLinearly()
        {
            cIOBCalculator loCalculator = new cIOBCalculator(4 * 3600);
            // 4 U one hour into a four-hour action time: 4 × 3/4 = 3 U left.
            Assert.Equal(3m, loCalculator.calculateFromBolus(4, 3600));
            Assert.Equal(0m, loCalculator.calculateFromBolus(4, 5 * 3600));
            // 2.1 U over 1 h, finished 1 h ago: 21 portions of 0.1 U, 7200 s ... 3600 s old: 0.1 / 14400 * (21 * 7200 + 180 * 210) = 1.3125
            Assert.Equal(1.3125m, loCalculator.calculateFromExtendedBolus(2.1m, DateTime.UtcNow.AddHours(-2), 3600), 3);
            // 1.21 gives 1.3, so the rounding to one decimal goes up, not to nearest.
            Assert.Equal(1.3m, cIOBCalculator.FormatIOB(1.21m));

            Assert.Throws<ArgumentOutOfRangeException>(() => new cIOBCalculator(1800));
            Assert.Throws<ArgumentOutOfRangeException>(() => loCalculator.calculateFromBolus(0, 60));
            Assert.Throws<ArgumentOutOfRangeException>(() => loCalculator.calculateFromBolus(1, -1));
            // An extended bolus lasting 25 hours is refused.
            Assert.Throws<ArgumentOutOfRangeException>(() => loCalculator.calculateFromExtendedBolus(1, DateTime.UtcNow, 25 * 3600));
        }

        [Fact]
        public void BGConverterConvertsBothWays()
        {
            // 10 mmol/L × 18.0182 = 180.182 mg/dL; mg/dL values pass through unchanged.
            Assert.Equal(180.182m, cBGValueConverter.ConvertToMgDL(10, eBloodGlucoseUnit.BasedOnMolarity));
            Assert.Equal(10m, cBGValueConverter.ConvertToMgDL(10, eBloodGlucoseUnit.BasedOnWeight));
            Assert.Equal(5.55m, Math.Round(cBGValueConverter.ConvertFromMgDL(100, eBloodGlucoseUnit.BasedOnMolarity), 2));
            // 180 / 18.0182 ≈ 9.99 is shown with one decimal as 10.0, and mg/dL as a whole number.
            Assert.Equal("10.0", cBGValueConverter.ConvertFromMgDLToString(180, eBloodGlucoseUnit.BasedOnMolarity, CultureInfo.InvariantCulture));
            Assert.Equal("180", cBGValueConverter.ConvertFromMgDLToString(180, eBloodGlucoseUnit.BasedOnWeight, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DateTimeServiceReadsUnixEpochTicks()
        {
            // One day of ticks gives one day after the Unix epoch in UTC, so ticks count from the
            // epoch rather than from DateTime's year one.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), cDateTimeService.ConvertToDateTimeUTC(TimeSpan.TicksPerDay));
        }
    }
}
