/*
 * Emotions game component that points Path at the slot's own emotions sound object.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class SeparateEmotionsGameComponent : EmotionsGameComponent
    {
        protected const string SeparateEmotionsGameSoundsPath = "slot/emotions_sounds/emotions.object";

        protected override string Path => SeparateEmotionsGameSoundsPath;

        public SeparateEmotionsGameComponent(Game game, BetManager betManager) : base(game, betManager)
        {
        }
    }
}
