/*
 * Routes slot data requests by game id to the first wrapped IPririTix whose IsSupported returns
 * true. The match is stored in a dictionary, so later calls for that id skip the scan. Unsupported
 * ids are never stored, so every call for them scans again. Dispose clears the dictionary and
 * disposes every wrapped instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Bind;

namespace BRITEVEX.Machines.Composition
{
	public class CompositePririTix : IPririTix
	{
		#region Fields

		private readonly IPririTix[] _slotFactories;
		/// <summary>
		/// Maps a game id to the wrapped instance that matched it; both IsSupported and GetSlotData
		/// fill it.
		/// </summary>
		private readonly Dictionary<int, IPririTix> _cache;

		#endregion

		public CompositePririTix(IEnumerable<IPririTix> slotFactories)
		{
			_slotFactories = slotFactories.ToArray();
			_cache = new Dictionary<int, IPririTix>();
		}

		public BRITEVEX.Machines.Bind.ISlotData GetSlotData(int gameId)
		{
			if (_cache.TryGetValue(gameId, out var cachedFactory))
			{
				return cachedFactory.GetSlotData(gameId);
			}
			
			foreach (var factory in _slotFactories)
			{
				if (factory.IsSupported(gameId))
				{
					_cache[gameId] = factory;
					return factory.GetSlotData(gameId);
				}
			}
			
			// Reached only when no wrapped instance supports the id; nothing is cached in that
			// case.
			throw new NotSupportedException($"Slot #{gameId} is not implemented");
		}

		public bool IsSupported(int gameId)
		{
			if (_cache.ContainsKey(gameId))
			{
				return true;
			}
			
			foreach (var factory in _slotFactories)
			{
				if (factory.IsSupported(gameId))
				{
					_cache[gameId] = factory;
					return true;
				}
			}

			return false;
		}

		public void Dispose()
		{
			// The dictionary is cleared first so that no entry points at an instance disposed in
			// the loop below.
			_cache.Clear();
			foreach (var factory in _slotFactories)
			{
				factory.Dispose();
			}
		}
	}
}
