/*
 * Immutable holder of a single milestone level number; Empty uses 0 as its placeholder level.
 */
namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapMilestoneAchievedModel
  {
    public readonly int MilestoneLevel;
    public static readonly LevelMapMilestoneAchievedModel Empty = new LevelMapMilestoneAchievedModel(0);

    public LevelMapMilestoneAchievedModel(int milestoneLevel)
    {
      this.MilestoneLevel = milestoneLevel;
    }
  }
}
