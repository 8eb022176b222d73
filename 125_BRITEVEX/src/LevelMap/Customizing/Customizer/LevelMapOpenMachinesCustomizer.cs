/*
 * Open machines customizer that uses "machines" for both icons but a different name,
 * "newMachines", for the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapOpenMachinesCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "machines";
        protected override string RoadItemIconStateName { get; } = "machines";
        protected override string NewFeatureContentStateName { get; } = "newMachines";
    }
}
