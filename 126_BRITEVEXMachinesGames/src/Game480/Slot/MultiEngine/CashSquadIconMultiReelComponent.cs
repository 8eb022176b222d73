/*
 * Supplies the base multi-reel action builder with the flat cell indexes of the current engine
 * that should get reel actions, leaving out cells held by sticky icons. GetCurrentGameField picks
 * the active field from the response's respin mode. The sticky icons from GetStickyIconsCommand
 * are filtered to that field's positions and converted into the engine's own grid layout. Every
 * cell of the reelCount by lineCount grid that is not among them is then returned, reel by reel.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;

namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
    internal class CashSquadIconMultiReelComponent : CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent
    {
        public CashSquadIconMultiReelComponent(
            MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            MultiEngineReelEngineComponent multiEngineReelEngineComponent,
            MultiEngineReelConfigComponent multiEngineReelConfigComponent,
            MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase,
            MultiEngineIconModelComponent multiEngineIconModelComponent) : base(
            multiEngineResponseHolderComponent,
            multiEngineReelEngineComponent,
            multiEngineReelConfigComponent,
            multiEngineAnticipatorActivatorComponentBase,
            multiEngineIconModelComponent)
        {
        }

        protected override List<int> GetReelsIndexes(SpinResponseEx response)
        {
            var result = new List<int>();

            var lineCount = MultiEngineReelConfigComponent.ReelConfigs[EngineIndex].LineCount;
            var reelCount = MultiEngineReelConfigComponent.ReelConfigs[EngineIndex].ReelCount;
            var currentGameField = GetCurrentGameField(response);
            // Sticky positions outside the current field's position set are dropped, so icons from
            // other fields never exclude this engine's cells.
            var rawStickyReelIndexes = new GetStickyIconsCommand(response)
                .GetCommandResult().Where(index => CashSquadConstants.PositionsByGameFieldId[currentGameField].Contains(index)).ToArray();

            // Called with lineCount as rowCount and reelCount as columnCount, which puts the
            // converted values in the same layout that GetLinearIndex(i, j, reelCount) produces
            // below, so the two can be compared.
            var stickyReelIndexes = GetConvertedStickyReelIndexes(rawStickyReelIndexes, lineCount, reelCount);

            for (var i = 0; i < reelCount; i++)
            {
                for (var j = 0; j < lineCount; j++)
                {
                    var flatIndex = LinearMatrixUtils.GetLinearIndex(i, j, reelCount);
                    // A cell is kept only when it is not sticky, so an empty sticky list returns
                    // all reelCount times lineCount cells.
                    if (stickyReelIndexes.IndexOf(flatIndex) == -1)
                    {
                        result.Add(flatIndex);
                    }
                }
            }

            return result;
        }

        private int[] GetConvertedStickyReelIndexes(int[] stickyReelIndexes, int rowCount, int columnCount)
        {
            var result = new int[stickyReelIndexes.Length];

            for (var i = 0; i < stickyReelIndexes.Length; i++)
            {
                // The raw index is split using a width of 10, and the row is wrapped into the
                // engine's row range: with rowCount 3, a row of 4 becomes 1.
                var x = LinearMatrixUtils.LinearToRowIndex(stickyReelIndexes[i], 10) % rowCount;
                var y = LinearMatrixUtils.LinearToColumnIndex(stickyReelIndexes[i], 10) % columnCount;
                // Arguments are given as column then row, matching the reel-then-line order used
                // in GetReelsIndexes.
                result[i] = LinearMatrixUtils.GetLinearIndex(y, x, columnCount);

            }
         
            return result;

        }

        private static int GetCurrentGameField(SpinResponseEx currentResponse)
        {
            var gameField = (
                from fs in currentResponse.FeatureStates
                where fs.FeatureType == "FEATURE_MODE"
                select fs.GetFeatureStateValue<int>("RespinMode", System.Convert.ToInt32)
            ).FirstOrDefault();

            // A RespinMode of 0, or no FEATURE_MODE state at all, falls back to the respin mode of
            // the previous spin.
            if (gameField != 0)
            {
                return gameField;
            }

            return currentResponse.Respin.PreviousRespinModeId;
        }
    }
}
