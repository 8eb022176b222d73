/*
 * Holds the current Whammy minigame presentation so the start command can dispose an unfinished
 * one.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.WhammyMinigame.Root.Storage
{
    public class WhammyMinigameFeatureStorage : IWhammyMinigameFeatureStorage
    {
        public PresentationRootWithResult<bool> Feature { get; set; }
    }
}
