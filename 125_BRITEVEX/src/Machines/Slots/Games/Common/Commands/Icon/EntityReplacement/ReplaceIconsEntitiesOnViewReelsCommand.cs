/*
 * Copies a full icon grid onto the stopped entities. Each value `_viewReels[reel][line]` is
 * written into the drawable component of the entity at that reel and line. The grid is indexed by
 * reel first, and its size must fit the reel engine.
 */
using System.Collections.Generic;
using Monosyne.Entities;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement
{
    public class ReplaceIconsEntitiesOnViewReelsCommand : ICommand
    {
        private readonly ReelEngine _reelEngine;
        private readonly List<List<int>> _viewReels;

        public ReplaceIconsEntitiesOnViewReelsCommand(ReelEngine reelEngine, List<List<int>> viewReels)
        {
            _reelEngine = reelEngine;
            _viewReels = viewReels;
        }

        public void Execute()
        {
            var drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            for (var i = 0; i < _viewReels.Count; i++)
            {
                for (var j = 0; j < _viewReels[i].Count; j++)
                {
                    _reelEngine.GetStopedEntity(i, j).TrySetEntityIndex(drawableIndex, _viewReels[i][j]);
                }
            }
        }
    }
}
