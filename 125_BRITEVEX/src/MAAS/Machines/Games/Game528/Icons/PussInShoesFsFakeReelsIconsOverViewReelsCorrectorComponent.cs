/*
 * Chooses the icon a fake-reel entity shows when icons are replaced before free spins. Only the
 * reel at ReelWithWideIconsIndex gets a random id from the before-free-spins list; every other
 * reel passes -1 to TrySetEntityIndex.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Animations;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Settings;
using BRITEVEX.Machines.Slots.Games.Common.Persistable.Animations.Actions.Recorders;
using BRITEVEX.Machines.Slots.Games.Common.Persistable.Animations.Actions.Recordings;
using BRITEVEX.MAAS.Machines.Games.Game528.Icons.WinLineResults;
using ReelsEngine;
using Monosyne.Entities;
using Monosyne.Ext;
using System;
using Index = Monosyne.Entities.Index;

namespace BRITEVEX.MAAS.Machines.Games.Game528.Icons
{
    public class PussInShoesFsFakeReelsIconsOverViewReelsCorrectorComponent : FsFakeReelsIconsOverViewReelsCorrectorComponent
    {
        /// <summary>
        /// SlotComponents528.Configure sets this from the game configuration, where the value is 1.
        /// </summary>
        public int ReelWithWideIconsIndex;

        public PussInShoesFsFakeReelsIconsOverViewReelsCorrectorComponent(DefaultMultiEngineReelEngineComponent reelEngineComponent) 
            : base(reelEngineComponent)
        {
        }

        protected override void ReplaceIconBeforeFs(int reel, Entity entity, Index drawableIndex)
        {
            // -1 is kept for every reel except the wide-icon reel and is handed to
            // TrySetEntityIndex unchanged.
            int iconId = -1;
            if (reel == ReelWithWideIconsIndex)
            {
                iconId = IconIdsForReplacementBeforeFs[Rand.Next(0, IconIdsForReplacementBeforeFs.Count)];
            }
            entity.TrySetEntityIndex(drawableIndex, iconId);
        }
    }
}
