/*
 * Supplies fixed, shared maps from reel index to the SpinCheat that a gesture on that reel
 * selects. The constructor is private, so these static tables are the only instances.
 */
using System.Collections.Generic;
using SF.Common.Model.Game;

namespace BRITEVEX.Machines.UI.Controls
{
    public sealed class ReelCheatConfig : IReelCheatConfig
    {
        private ReelCheatConfig(Dictionary<int, SpinCheat> reelCheatList)
        {
            ReelCheatList = reelCheatList;
        }

        public Dictionary<int, SpinCheat> ReelCheatList { get; private set; }

        /// <summary>
        /// Five reels with one cheat each. Reel 3 holds CustomCheat, the only reel on which
        /// AbstractCheatArea raises LongTouch with this table.
        /// </summary>
        public static readonly IReelCheatConfig FiveReelCheatConfig 
            = new ReelCheatConfig(new Dictionary<int, SpinCheat>
                                  {
                                      {0, SpinCheat.ForceReel},
                                      {1, SpinCheat.AlternateResult},
                                      {2, SpinCheat.ForceSymbol},
                                      {3, SpinCheat.CustomCheat},
                                      {4, SpinCheat.CloseCheat},
                                  });

        /// <summary>
        /// Three reels; reel 2 is the CustomCheat reel.
        /// </summary>
        public static readonly IReelCheatConfig ThreeReelCheatConfig
            = new ReelCheatConfig(new Dictionary<int, SpinCheat>
                                  {
                                      {0, SpinCheat.ForceReel},
                                      {1, SpinCheat.AlternateResult},
                                      {2, SpinCheat.CustomCheat},
                                  });

        /// <summary>
        /// Only reels 2 and 3 carry cheats; touches on any other reel resolve to SpinCheat.None in
        /// AbstractCheatArea.GetCheat.
        /// </summary>
        public static readonly IReelCheatConfig CustomCheatConfig
            = new ReelCheatConfig(new Dictionary<int, SpinCheat>
                                  {
                                      {2, SpinCheat.ForceSymbol},
                                      {3, SpinCheat.CustomCheat},
                                  });
    }
}
