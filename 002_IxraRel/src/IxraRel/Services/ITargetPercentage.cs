/*
 * Below-, within- and above-target blood glucose shares as decimals.
 */
namespace IxraRel.Services {
    public interface ITargetPercentage {
        decimal BelowTargetPercent { get; set; }
        decimal WithinTargetPercent { get; set; }
        decimal AboveTargetPercent { get; set; }
    }
}
