using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot.Animations
{
    /// <summary>
    /// Rainforest King's slot stop (one per reel engine): the bonus-blink stop of the cash slots, with the engine's
    /// sticky bonus icon and tiger icon, and the bonus icons found on a reel of the engine's view reels.
    /// </summary>
    internal class RainforestKingSpinSlotStopAction : BonusBlinkSlotStopAction
    {
        protected readonly int StickyBonusIndex;
        protected readonly int TigerIconIndex;

        internal RainforestKingSpinSlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISlotEventDispatcher slotEventDispatcher,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators,
            IEnumerable<int> bonusIcons, int stickyBonusIndex, int tigerIconIndex)
            : base(engine, viewReels, slotEventDispatcher, spinConfig, anticipationConfig, sounds, anticipatorActivators, bonusIcons)
        {
            StickyBonusIndex = stickyBonusIndex;
            TigerIconIndex = tigerIconIndex;
        }

        /// <summary>The (reel, row) positions of the given icons on the reel of this engine's view reels.</summary>
        protected virtual List<Monosyne.Point> GetIconPositions(int reel, IEnumerable<int> icons) => GetIconPositionsInternal(_viewReels, reel, icons);

        protected List<Monosyne.Point> GetIconPositionsInternal(List<List<int>> viewReels, int reel, IEnumerable<int> icons)
        {
            var wanted = new HashSet<int>(icons);
            var positions = new List<Monosyne.Point>();
            for (var row = 0; row < viewReels[reel].Count; row++)
            {
                if (wanted.Contains(viewReels[reel][row]))
                    positions.Add(new Monosyne.Point(reel, row));
            }
            return positions;
        }
    }
}
