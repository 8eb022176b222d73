/*
 * Asset tag strings for blast game scenes; as consts they are copied into calling code at compile
 * time.
 */
namespace BRITEVEX.BlastGame.Config
{
    public static class BlastGameSceneAssetsTag
    {
        public const string BlastGame = "blast_game";
        public const string BlastGameProgress = "blast_game_progress";
        public const string BlastGameTutorial = "blast_game_tutorial";
    }
}
