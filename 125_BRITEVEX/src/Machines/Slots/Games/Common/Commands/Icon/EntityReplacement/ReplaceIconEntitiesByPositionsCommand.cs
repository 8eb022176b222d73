/*
 * Sets one icon id on the stopped entities at the given linear positions. When no positions are
 * given, every cell on the reels is used. Each linear index is turned into a reel and line using
 * the engine's reel count, and the icon id is written into the drawable component of that cell.
 */
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.Components;
using Monosyne;
using Monosyne.Entities;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement
{
    public class ReplaceIconEntitiesByPositionsCommand : ICommand
    {
        private readonly ReelEngine _reelEngine;
        private readonly int _iconId;
        private readonly int[] _positions;

        public ReplaceIconEntitiesByPositionsCommand(ReelEngine reelEngine, int iconId, int[] positions = null)
        {
            _reelEngine = reelEngine;
            _iconId = iconId;

            // The default is computed once, in the constructor, from the reel and line counts at
            // that time. Later changes to ReelConfig do not affect it.
            _positions = positions ?? GetDefaultPositions();
        }

        public void Execute()
        {
            var drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (int i = 0; i < _positions.Length; i++)
            {
                int reel;
                int line;
                // The reel count is passed as the row width when each linear index is split into a
                // reel and a line.
                LinearMatrixUtils.GetPositionFromLinearIndex(_positions[i], _reelEngine.ReelConfig.ReelCount, out reel, out line);
                SetEntity(drawableIndex, reel, line, _iconId);
            }
        }

        /// <summary>
        /// Builds 0 to ReelCount times LineCount minus 1. For example, 5 reels and 3 lines give 0
        /// through 14.
        /// </summary>
        private int[] GetDefaultPositions()
        {
            int[] result = new int[_reelEngine.ReelConfig.ReelCount * _reelEngine.ReelConfig.LineCount];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = i;
            }

            return result;
        }

        #region Private methods
        private void SetEntity(Index drawableIndex, int reel, int line, int iconId)
        {
            _reelEngine.GetStopedEntity(reel, line).TrySetEntityIndex(drawableIndex, iconId);
        }
        #endregion
    }
}
