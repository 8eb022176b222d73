using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Monosyne;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Saga.View
{
	/// <summary>
	/// Holds one ImageStreamNode per downloaded asset key and owns them, so Dispose releases every
	/// stored node.
	/// </summary>
	public class SagaDynamicAssetsProvider : IDisposable
	{
		private readonly Game _game;
		private readonly ConcurrentDictionary<string, ImageStreamNode> _storage = new ConcurrentDictionary<string, ImageStreamNode>();

		public SagaDynamicAssetsProvider(Game game)
		{
			_game = game;
		}

		public void Store(Dictionary<string, Stream> assets)
		{
			foreach (var key in assets.Keys)
			{
				// TryAdd keeps the first node for a key; a duplicate key in a later call is
				// ignored and its node and stream are disposed.
				var node = new ImageStreamNode(_game).SetStream(assets[key]);
				if (!_storage.TryAdd(key, node))
				{
					node.Dispose();
					assets[key].Dispose();
				}
			}
		}

		public bool TryGet(string key, out ImageStreamNode value)
		{
			return _storage.TryGetValue(key, out value);
		}

		public void Dispose()
		{
			// Each cached node is disposed before the map is cleared, so any view still showing
			// one is left with a disposed node.
			foreach (var key in _storage.Keys)
			{
				_storage[key].Dispose();
			}
			_storage.Clear();
		}
	}
}
