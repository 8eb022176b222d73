/*
 * Rejects a level-map DTO whose numbers or milestone statuses conflict with the user's progress,
 * throwing InvalidDataException at the first problem. The top-level fields are checked before any
 * milestone. Each milestone passes its own field checks before its status is compared with
 * progress.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator
{
  public static class LevelMapDtoValidator
  {
    public static void Validate(LevelMapDto mapDto)
    {
      if (mapDto == null)
        throw new InvalidDataException("Level map config is NULL.");
      if (mapDto.progress < 1)
        throw new InvalidDataException(string.Format("Level Map progress \"{0}\" is INVALID.", (object) mapDto.progress));
      if (mapDto.prevShownLevel < 1)
        throw new InvalidDataException(string.Format("Level Map prevShownLevel \"{0}\" is INVALID.", (object) mapDto.prevShownLevel));
      // Together with the checks above, prevShownLevel must lie in 1..progress, so progress 4 with
      // prevShownLevel 5 fails.
      if (mapDto.prevShownLevel > mapDto.progress)
        throw new InvalidDataException(string.Format("Level Map lastMapDisplayLevel \"{0}\" HIGHER then user's progress \"{1}\".", (object) mapDto.prevShownLevel, (object) mapDto.progress));
      if (mapDto.stepsCount < 0)
        throw new InvalidDataException(string.Format("Level Map stepsCount \"{0}\" is INVALID.", (object) mapDto.stepsCount));
      // Null is rejected, but an empty milestones list passes.
      if (mapDto.milestones == null)
        throw new InvalidDataException("Level Map milestones list is NULL.");
      foreach (LevelMapMilestoneDto milestone in mapDto.milestones)
      {
        LevelMapMilestoneDtoValidator.Validate(milestone);
        string status = milestone.status;
        if (status != null)
        {
          // A locked milestone must lie ahead of progress, while active and collected ones must be
          // at or behind it. With progress 7, locked at 7 fails and locked at 8 passes; active at
          // 8 fails and collected at 7 passes.
          switch (status)
          {
            case "locked":
              if (milestone.level <= mapDto.progress)
                throw new InvalidDataException("Milestone's status \"locked\" is INVALID, " + string.Format("because it's level {0} less or equal to progress {1}.", (object) milestone.level, (object) mapDto.progress));
              continue;
            case "active":
              if (milestone.level > mapDto.progress)
                throw new InvalidDataException("Milestone's status \"active\" is INVALID, " + string.Format("because it's level {0} higher than progress {1}.", (object) milestone.level, (object) mapDto.progress));
              continue;
            case "collected":
              if (milestone.level > mapDto.progress)
                throw new InvalidDataException("Milestone's status \"collected\" is INVALID, " + string.Format("because it's level {0} higher then progress {1}.", (object) milestone.level, (object) mapDto.progress));
              continue;
            default:
              continue;
          }
        }
      }
    }
  }
}
