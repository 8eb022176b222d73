/*
 * Points one nudged reel at a single tall icon and repaints that reel's entities to match. Execute
 * first rewrites the icon enumerator's win tape for the reel and remaps it. It then walks every
 * entity on that reel, asks the enumerator for the icon at each entity's enumeration index, and
 * sets it as the drawable. Entities that receive the symbol's complex index are stored in the
 * entity cache at row 0. The enumerator must be updated before the entities are repainted, because
 * the repaint reads from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Games.Game487.Slot.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWild
{
    public class HappyLionCrackItCorrectReelAfterNudgingCommand : ICommand
    {
        private readonly int _reelIndex;
        private readonly Symbol _symbol;
        private readonly HappyLionCrackItSymbolEnumerator _nudgingSymbolEnumerator;
        private readonly Engine _entitiesEngine;
        private readonly IEntityCache _entityCache;
        private readonly IReelsConfig _reelsConfig;

        public HappyLionCrackItCorrectReelAfterNudgingCommand(int reelIndex, int iconId, List<Symbol> symbols, ReelEngine reelEngine)
        {
            _reelIndex = reelIndex;
            // iconId must match a symbol in the list, because List.Find returns null otherwise and
            // both later steps read fields of _symbol.
            _symbol = symbols.Find(s => s.Index == iconId);
            // The cast requires the reel engine's enumerator to be a
            // HappyLionCrackItSymbolEnumerator; any other type throws InvalidCastException here,
            // at construction.
            _nudgingSymbolEnumerator = (HappyLionCrackItSymbolEnumerator)reelEngine.IconEnumerator;
            _entitiesEngine = reelEngine.EntitiesEngine;
            _entityCache = reelEngine.EntityCache;
            _reelsConfig = reelEngine.ReelConfig;
        }

        public void Execute()
        {
            // This must run first, since RemapReelEngineEntities asks the enumerator for icons
            // that only exist after the tape is replaced.
            StickTallIconOnStoppedEntities();

            RemapReelEngineEntities();
        }

        private void RemapReelEngineEntities()
        {
            var enumerationIndex = _entitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex);
            var reelIndex = _entitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var drawableIndex = _entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            foreach (var entity in _entitiesEngine.GetAllEntities().Array)
            {
                var reelIndexComponent = entity.Get<int>(reelIndex);

                // Only the nudged reel is touched; entities on other reels keep their drawable and
                // cache state.
                if (reelIndexComponent == _reelIndex)
                {
                    var enumerationIndexComponent = entity.Get<uint>(enumerationIndex);
                    var iconId = _nudgingSymbolEnumerator.GetNext(reelIndexComponent, enumerationIndexComponent);

                    entity.Set(drawableIndex, iconId);

                    // If several entities on the reel map to the complex index, each one
                    // overwrites the same [reel, 0] cache slot, so the last one visited stays
                    // cached.
                    if (iconId == _symbol.ComplexIndex)
                    {
                        _entityCache[reelIndexComponent, 0] = entity;
                        entity.AddComponent(ComponentNames.Cached, new EntityCachePosition(reelIndexComponent, 0));
                    }
                }
            }
        }

        private void StickTallIconOnStoppedEntities()
        {
            // The tape repeats the plain symbol index once per line, so LineCount 3 and Index 7
            // give {7, 7, 7}.
            var winTape = Enumerable.Repeat(_symbol.Index, _reelsConfig.LineCount).ToArray();

            // The top correction is cleared before the new tape is set and mapped, so MapSymbols
            // works from this tape alone.
            _nudgingSymbolEnumerator.ClearTopCorrection(_reelIndex);
            _nudgingSymbolEnumerator.SetWinTapes(_reelIndex, winTape);
            _nudgingSymbolEnumerator.MapSymbols(_reelIndex);
        }
    }
}
