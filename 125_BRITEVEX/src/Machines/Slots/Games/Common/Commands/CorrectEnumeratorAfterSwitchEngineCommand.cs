/*
 * Points one reel's symbol enumerator at a new set of tapes after an engine switch, then rebuilds
 * that reel's entities from the updated enumerator. Execute first clears the reel's top
 * correction, sets the tapes and maps symbols. It then walks every entity of the engine and keeps
 * only those on the target reel. For each one it stores the drawable index the enumerator now
 * yields, registers it in the entity cache at its reel and line, and tags it with a
 * cached-position component. The tapes have to be set before remapping, because the remap reads
 * from the enumerator.
 */
using Monosyne.Entities;
using Monosyne.IconEnumerators;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.IconEnumerators;
using ComponentNames = ReelsEngine.Components.ComponentNames;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.TapeQueue;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class CorrectEnumeratorAfterSwitchEngineCommand: ICommand
	{
		private readonly int _reelIndex;
		private readonly CleanCorrectionsSymbolEnumerator _cleanCorrectionsSymbolEnumerator;
		private readonly Engine _entitiesEngine;
		private readonly IEntityCache _entityCache;
		private readonly int[] _tapes;

		public CorrectEnumeratorAfterSwitchEngineCommand(int reelIndex, int[] tapes, ReelEngine reelEngine)
		{
			_reelIndex = reelIndex;
			_tapes = tapes;
			// The explicit cast throws InvalidCastException when the engine's icon enumerator is
			// not a CleanCorrectionsSymbolEnumerator.
			_cleanCorrectionsSymbolEnumerator = (CleanCorrectionsSymbolEnumerator) reelEngine.IconEnumerator;
			_entitiesEngine = reelEngine.EntitiesEngine;
			_entityCache = reelEngine.EntityCache;
		}

		public void Execute()
		{
			SetWinTapesToEnumerator();
			RemapReelEngineEntities();
		}

		private void RemapReelEngineEntities()
		{
			// Component indexes are fetched once, before the loop, and reused to read and write
			// every entity's enumeration, reel, drawable and line values.
			var indexes = _entitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex);
			var reelIndexes = _entitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
			var drawableIndexes = _entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
			var lineIndexes = _entitiesEngine.GetComponentIndex(ComponentNames.LineIndex);

			// All entities of the engine are visited; those on other reels are skipped.
			foreach(var entity in _entitiesEngine.GetAllEntities().Array)
			{
				var reel = entity.Get<int>(reelIndexes);

				if(reel != _reelIndex)
				{
					continue;
				}

				var index = entity.Get<uint>(indexes);
				// The entity's stored enumeration index is turned into the drawable index for the
				// new tapes.
				var drawableIndex = _cleanCorrectionsSymbolEnumerator.GetNext(reel, index);

				entity.Set(drawableIndexes, drawableIndex);

				var lineIndex = entity.Get<int>(lineIndexes);

				// The cache slot for this reel and line is overwritten with the entity, and the
				// Cached component records the same position.
				_entityCache[reel, lineIndex] = entity;
				entity.AddComponent(ComponentNames.Cached, new EntityCachePosition(reel, lineIndex));
			}
		}

		private void SetWinTapesToEnumerator()
		{
			// The top correction is cleared before the new tapes are set, and symbols are mapped
			// only after both steps.
			_cleanCorrectionsSymbolEnumerator.ClearTopCorrection(_reelIndex);
			_cleanCorrectionsSymbolEnumerator.SetWinTapes(_reelIndex, _tapes);
			_cleanCorrectionsSymbolEnumerator.MapSymbols(_reelIndex);
		}
	}
}
