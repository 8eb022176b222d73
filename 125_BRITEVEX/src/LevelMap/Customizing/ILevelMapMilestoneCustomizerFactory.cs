/*
 * Returns the milestone customizer for a milestone type given as a string.
 */
namespace BRITEVEX.LevelMap.Customizing
{
    public interface ILevelMapMilestoneCustomizerFactory
    {
        ILevelMapMilestoneCustomizer GetMilestoneCustomizer(string milestoneType);
    }
}
