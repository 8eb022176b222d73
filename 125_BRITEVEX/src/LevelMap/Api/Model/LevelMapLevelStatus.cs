/*
 * Holds the three status strings a level can have and tests membership. IsExists does a
 * case-sensitive, ordinal match against StatusesList, so "Locked" is not accepted.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.LevelMap.Api.Model
{
  public static class LevelMapLevelStatus
  {
    public const string Locked = "locked";
    public const string Active = "active";
    public const string Collected = "collected";
    public static readonly IReadOnlyList<string> StatusesList = (IReadOnlyList<string>) new string[3]
    {
      "locked",
      "active",
      "collected"
    };

    public static bool IsExists(string rewardType)
    {
      return LevelMapLevelStatus.StatusesList.Contains(rewardType);
    }
  }
}
