/*
 * Common base of map levels: a level number and a status string, with each subclass fixing its
 * Type.
 */
namespace BRITEVEX.LevelMap.Api.Model
{
  public abstract class LevelMapLevelModelBase
  {
    public readonly int Level;
    public readonly string Status;

    public abstract LevelMapLevelType Type { get; }

    public LevelMapLevelModelBase(int level, string status)
    {
      this.Level = level;
      this.Status = status;
    }
  }
}
