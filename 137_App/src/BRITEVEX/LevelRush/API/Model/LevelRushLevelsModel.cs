namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>The challenge's levels: where it started, where the player is, and the level to reach.</summary>
    public class LevelRushLevelsModel
    {
        public readonly int StartLevel;
        public readonly int CurrentLevel;
        public readonly int FinishLevel;

        public LevelRushLevelsModel(int startLevel, int currentLevel, int finishLevel)
        {
            StartLevel = startLevel;
            CurrentLevel = currentLevel;
            FinishLevel = finishLevel;
        }
    }
}
