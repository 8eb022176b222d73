/*
 * Hides icons 0 and 1 on the bottom line when the next spin will be the first free spin. On each
 * reel direction change it checks that engine's calculate system before base handling runs. It
 * sets the drawable id to -1 only when both conditions hold.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot;

namespace BRITEVEX.MAAS.Machines.Components.ZeusCash
{
    public class ZeusCashBottomLineComponent : MultiEngineBottomLineComponent
    {
        /// <summary>
        /// Bottom line icon ids that are not shown before the first free spin.
        /// </summary>
        private readonly int[] forbiddenIconIds;

        public ZeusCashBottomLineComponent(MultiEngineReelEngineComponent multiReelEngineComponent)
            : base(multiReelEngineComponent)
        {
            forbiddenIconIds = new[] {1, 0};
        }

        protected override void OnReelDirectionChanged(EngineInfo engineInfo, int reel)
        {
            HideForbiddenSymbol(BottomLineSystems[engineInfo.Index].CalculateSystem, reel);
            base.OnReelDirectionChanged(engineInfo, reel);
        }

        private void HideForbiddenSymbol(IDrawableSnapshot bottomLine, int reel)
        {
            if (!CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin || !forbiddenIconIds.Contains(bottomLine.GetDrawableId(reel)))
            {
                return;
            }

            bottomLine.SetDrawableId(reel, -1);
        }
    }
}
