/*
 * Builds one line model per engine. Engines listed in NoLinesEnginesIndexes get a
 * NoWinLinesLineModel that uses the shared color sheet and an empty list. Every other engine gets
 * a DefaultLineModel built from its own line config's polyline sheet and bounds.
 */
using Monosyne.Polyline;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Geometry;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.NoWinLinesSlot;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game480.Slot.WinLines
{
    public class CashSquadLineModelComponent : MultiEngineLineModelComponent
    {
        private const string ColorSheetTemplateV3 = "colorSheet.json";
        private PolylineSheet _colorSheet;

        /// <summary>
        /// A public field assigned from outside. CreateLineModel calls Contains on it for every
        /// engine, so it must be set before line models are created.
        /// </summary>
        public int[] NoLinesEnginesIndexes;

        public CashSquadLineModelComponent(MultiEngineReelConfigComponent configComponent) : base(configComponent)
        {
        }

        protected override void OnInitialize()
        {
            // Loaded before base initialization, so the sheet is already set if that
            // initialization builds line models.
            _colorSheet = ResourceFactory.LoadPolylineSheet(ColorSheetTemplateV3);
            base.OnInitialize();
        }

        protected override ILineModel CreateLineModel(int index, int lineWidth)
        {
            // A no-lines engine still uses its config's symbol bounds, but takes the shared sheet
            // instead of the config's polyline sheet.
            if (NoLinesEnginesIndexes.Contains(index))
            {
                return new NoWinLinesLineModel(LineConfigs[index].SymbolsBounds, _colorSheet, lineWidth, new List<int>());
            }

            var lineConfig = LineConfigs[index];
            var lineModel = new DefaultLineModel(lineConfig.PolylineSheet, lineConfig.SymbolsBounds,
                lineConfig.ReelsBounds, lineWidth);

            return lineModel;
        }                    
    }
}
