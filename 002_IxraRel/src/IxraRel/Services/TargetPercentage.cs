/*
 * Holds three settable decimal percentages: below, within and above target.
 */
namespace IxraRel.Services
{
    internal class TargetPercentage : ITargetPercentage
    {
        public decimal BelowTargetPercent { get; set; }
        public decimal WithinTargetPercent { get; set; }
        public decimal AboveTargetPercent { get; set; }
    }
}
