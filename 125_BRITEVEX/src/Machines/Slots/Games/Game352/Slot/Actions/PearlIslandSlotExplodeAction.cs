/*
 * Runs the free-fall explosion with two changes. Each exploding icon is handled by
 * PearlIslandExplodeIconAction. The explosion sound is picked from the game's own icon model,
 * using the highest icon id found on the win lines.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions
{
    #region using directives

    using System.Collections.Generic;
    using Machines.Slots.Components.Actions.FreeFall;
    using Machines.Slots.FreeFallSlot.Engine;
    // using PayingPearls.Model; (a namespace the program does not hold; nothing of it is used here)
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Utils;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using Monosyne.Scene.V3;

    #endregion

    internal class PearlIslandSlotExplodeAction : SlotExplodeAction
    {
        public PearlIslandSlotExplodeAction(FreeFallReelsEngine engine, List<Line> winLines,
            List<List<int>> oldViewReels, List<List<int>> newViewReels, ISpinConfig config, 
            IReelSoundModel sounds, List<int> wildIcons) : base(engine, winLines, oldViewReels, newViewReels,
                config, sounds, wildIcons)
        {
        }

        protected override AbstractIntervalAction GetExplodeIconAction(List<List<int>> viewReels, SetArray<int>[] reels,
            int reel, int lineIdx)
        {
            // The engine, view reels, reel sets, reel index and line index are passed on unchanged
            // to the icon action.
            return new PearlIslandExplodeIconAction(_engine, viewReels, reels, reel, lineIdx);
        }

        protected override SoundPlayerNode GetExplosionSound()
        {
            // The cast throws if the engine's icon model is not a
            // PearlIslandFreeFallPerReelIconModel. The sound key is computed from WinLines against
            // OldViewReels.
            return ((PearlIslandFreeFallPerReelIconModel) _engine.IconModel)
                       .GetExplodeSound(GetMaxIconId(WinLines, OldViewReels));
        }
    }
}
