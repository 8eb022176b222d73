/*
 * Bundles what a replacer needs: the view reels it edits in place, the spin response it reads, the
 * engine switcher for active game field checks, and a game field id that defaults to 0.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class IconReplaceContext
    {
        /// <summary>
        /// Readonly fixes only the reference; the nested lists are shared with the caller and
        /// mutated by each replacer.
        /// </summary>
        public readonly List<List<int>> ViewReels;
        public readonly SpinResponseEx SpinResponse;
        public readonly IMultiEngineSwitcher EngineSwitcher;
        public readonly int GameFieldId;

        public IconReplaceContext(List<List<int>> viewReels, SpinResponseEx spinResponse, IMultiEngineSwitcher engineSwitcher, int gameFieldId = 0)
        {
            ViewReels = viewReels;
            SpinResponse = spinResponse;
            EngineSwitcher = engineSwitcher;
            GameFieldId = gameFieldId;
        }
    }
}
