/*
 * Declares reel queries: the reel count, then per-reel-index items, anticipation, stop position
 * and loop count before the stop, plus a shared icon dictionary and a parameterless ConfigureStop.
 * These per-reel values match the parameters of IAceMachineReelView.SetResult.
 */
using System.Collections.Generic;
using Monosyne.Sprite;
using BRITEVEX.AceMachine.Game.Interactor;

namespace BRITEVEX.AceMachine.Reel.Interactor
{
    internal interface IAceMachineReelsInteractor
    {
        int GetReelsCount();
        
        string[] GetReelItems(int reelIndex);
        
        Dictionary<string, SpriteFrameSheet> GetReelIcons();
        
        bool ShouldAnticipate(int reelIndex);
        
        int GetStopPosition(int reelIndex);
        
        int GetLoopItemsCountBeforeStop(int reelIndex);

        void ConfigureStop();
    }
}
