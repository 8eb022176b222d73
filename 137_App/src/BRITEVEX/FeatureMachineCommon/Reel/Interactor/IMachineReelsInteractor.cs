// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.FeatureMachineCommon.Reel.Interactor
{
    public interface IMachineReelsInteractor
    {
        int GetReelsCount();
        string[] GetReelItems(int reelIndex);
        Dictionary<string, SpriteFrameSheet> GetReelIcons();
        bool ShouldAnticipate(int reelIndex);

        /// <summary>Where the reel stops in the last spin; -1 when the spin has no result for it.</summary>
        int GetStopPosition(int reelIndex);

        int GetLoopItemsCountBeforeStop(int reelIndex);

        /// <summary>Works out, from the last spin, which reels stop with anticipation.</summary>
        void ConfigureStop();
    }
}
