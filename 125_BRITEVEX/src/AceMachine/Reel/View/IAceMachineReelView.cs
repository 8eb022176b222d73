/*
 * Declares the view of one reel. It is initialized with items, images and its index, given a
 * result with final items, images, a stop position, a loop count and an anticipation flag, and
 * then started and stopped. ReelFinished passes the concrete reel view.
 */
using System;
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.AceMachine.Reel.View
{
    public interface IAceMachineReelView
    {
        event Action<AceMachineReelView> ReelFinished;

        void InitializeView(IEnumerable<string> reelItems, Dictionary<string, SpriteFrameSheet> images, int reelIndex);
        
        void SetResult(IEnumerable<string> finalReelItems, Dictionary<string, SpriteFrameSheet> finalImages, int stopPosition,
            int loopItemsCountBeforeStop, bool withAnticipation);
        
        void Start();
        
        void Stop();
    }
}
