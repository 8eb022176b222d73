namespace BRITEVEX.EvteriaHeroes.Tutorial
{
    public class EvteriaHeroesTutorialConstants
    {
        /// <summary>
        /// Asset tag and tutorial type ids used to look up the tutorial.
        /// </summary>
        public const string AssetTag = "slotoheroes_tutorial";
        public const string EvteriaHeroesTutorialType = "slotoheroes_ftue";
    }
}
