/*
 * Lookup tables that map each coin-grab mini-board state to the state names used for its
 * background, its chip and its info button.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
	public static class SweetToothCoinGrabBoardUtils
	{
        public static Dictionary<CoinGrabMiniBoardState, string> MiniboardBackgroundStates = new Dictionary<CoinGrabMiniBoardState, string>()
        {
            {CoinGrabMiniBoardState.Disabled, "disabled"},
            {CoinGrabMiniBoardState.Enabled, "default"},
            {CoinGrabMiniBoardState.CoinGrab, "CG"},
            {CoinGrabMiniBoardState.NoChip, "CGdis"}
        };

        /// <summary>
        /// Each tuple holds two chip state names. NoChip has no entry, so indexing with it throws
        /// KeyNotFoundException; use TryGetValue where NoChip can occur.
        /// </summary>
        public static Dictionary<CoinGrabMiniBoardState, Tuple<string, string>> ChipStates = new Dictionary<CoinGrabMiniBoardState, Tuple<string, string>>()
        {
            {CoinGrabMiniBoardState.Disabled, new Tuple<string, string>("disabledChip", "disabledChip")},
            {CoinGrabMiniBoardState.Enabled, new Tuple<string, string>("showChip", "staticChip")},
            {CoinGrabMiniBoardState.CoinGrab, new Tuple<string, string>("CGChip", "CGChip")}
        };

        /// <summary>
        /// Only Disabled and Enabled have button states.
        /// </summary>
        public static Dictionary<CoinGrabMiniBoardState, string> IButtonStates = new Dictionary<CoinGrabMiniBoardState, string>()
        {
            {CoinGrabMiniBoardState.Disabled, "dis"},
            {CoinGrabMiniBoardState.Enabled, "up"},
        };
	}
}
