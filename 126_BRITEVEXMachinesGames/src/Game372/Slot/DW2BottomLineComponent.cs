/*
 * Clears bottom-line symbols for a two-engine slot. When a reel's direction changes, the symbol on
 * that reel in the engine's calculate snapshot is set to -1 if it is one of that engine's icons
 * outside its twink set. The per-engine hide sets are built in OnInitialize, before base
 * initialization.
 */
using System.Linq;

using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot;

namespace BRITEVEX.Machines.Games.Game372.Slot
{
    internal class DW2BottomLineComponent : MultiEngineBottomLineComponent
    {
        /// <summary>
        /// Indexed by engine index; the code assumes exactly two engines.
        /// </summary>
        private readonly int[][] _hideSymbolSource = new int[2][];
        
        public DW2BottomLineComponent(MultiEngineReelEngineComponent multiReelEngineComponent) 
            : base(multiReelEngineComponent)
        {
        }

        protected override void OnInitialize()
        {
            InitHideSymbolSource();
            base.OnInitialize();
        }

        protected override void OnReelDirectionChanged(EngineInfo engineInfo, int reel)
        {
            // Runs before the base handler, so the base sees the cleared id.
            HideForbiddenSymbol(BottomLineSystems[engineInfo.Index].CalculateSystem, engineInfo.Index, reel);
            base.OnReelDirectionChanged(engineInfo, reel);
        }
        
        private void InitHideSymbolSource()
        {
            for (int i = 0; i < 2; i++)
            {
                // Except also drops duplicate ids.
                _hideSymbolSource[i] = DW2Constants.IconIdsPerEngine[i].Except(DW2Constants.TwinkIconsPerEngine[i]).ToArray();
            }
        }
        
        private void HideForbiddenSymbol(IDrawableSnapshot bottomLine, int engineId, int reel)
        {
            if (_hideSymbolSource[engineId].Contains(bottomLine.GetDrawableId(reel)))
            {
                bottomLine.SetDrawableId(reel, -1);
            }
        }
    }
}
