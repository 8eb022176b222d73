/*
 * Map level with no reward, holding only level and status, and its Type is always Simple. Empty
 * uses level 0 and an empty status.
 */
namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapLevelSimpleModel : LevelMapLevelModelBase
  {
    public static readonly LevelMapLevelSimpleModel Empty = new LevelMapLevelSimpleModel(0, string.Empty);

    public LevelMapLevelSimpleModel(int level, string status)
      : base(level, status)
    {
    }

    public override LevelMapLevelType Type
    {
      get
      {
        return LevelMapLevelType.Simple;
      }
    }
  }
}
