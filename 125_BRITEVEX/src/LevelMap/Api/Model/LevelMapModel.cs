/*
 * Immutable snapshot of the level map: progress, step count, the previously shown level, a
 * restored flag and the levels in list order. Empty starts at progress 1 and shown level 1, with
 * no levels.
 */
using Core.Utils;
using System.Collections.Generic;

namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapModel
  {
    public readonly int Progress;
    public readonly int StepsCount;
    public readonly int PrevShownLevel;
    public readonly bool Restored;
    public readonly IReadOnlyList<LevelMapLevelModelBase> LevelsList;
    public static readonly LevelMapModel Empty = new LevelMapModel(1, 0, 1, false, Array<LevelMapLevelModelBase>.Empty);

    public LevelMapModel(
      int progress,
      int stepsCount,
      int prevShownLevel,
      bool restored,
      IReadOnlyList<LevelMapLevelModelBase> levelsList)
    {
      this.Progress = progress;
      this.StepsCount = stepsCount;
      this.PrevShownLevel = prevShownLevel;
      this.Restored = restored;
      this.LevelsList = levelsList;
    }

    public LevelMapLevelModelBase TryGetModelByLevelId(int levelId)
    {
      // Level ids are 1-based: with 10 entries, id 10 returns index 9. Ids 0, negative and 11
      // return null instead of throwing.
      return levelId <= 0 || levelId > this.LevelsList.Count ? (LevelMapLevelModelBase) null : this.LevelsList[levelId - 1];
    }
  }
}
