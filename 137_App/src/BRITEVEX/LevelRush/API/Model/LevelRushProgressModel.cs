namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>The player's progress within the current level (0..1).</summary>
    public class LevelRushProgressModel
    {
        public readonly float Progress;

        public LevelRushProgressModel(float progress)
        {
            Progress = progress;
        }
    }
}
