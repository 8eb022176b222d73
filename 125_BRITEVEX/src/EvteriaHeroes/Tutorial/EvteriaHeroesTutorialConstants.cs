/*
 * String keys for the tutorial's asset tag and tutorial type.
 */
namespace BRITEVEX.SlotoHeroes.Tutorial
{
    public class SlotoHeroesTutorialConstants
    {
        public const string AssetTag = "slotoheroes_tutorial";
        public const string SlotoHeroesTutorialType = "slotoheroes_ftue";
    }
}
