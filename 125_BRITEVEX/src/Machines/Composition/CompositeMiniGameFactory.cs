/*
 * Presents several minigame factories as one factory. A lookup by game id asks each factory in its
 * injected order and hands the request to the first one that reports the id. When no factory
 * reports it, GetMinigame and GetMinigameType throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Composition
{
	/// <summary>
	/// Composite pattern implementation for <see cref="IMiniGameFactory"/>.
	/// </summary>
	public class CompositeMiniGameFactory : IMiniGameFactory
	{
		#region Fields

		private readonly IMiniGameFactory[] _miniGameFactories;

		#endregion

		public CompositeMiniGameFactory(IEnumerable<IMiniGameFactory> miniGameFactories)
		{
			// The sequence is copied to an array once, so later lookups neither enumerate the
			// injected sequence again nor see changes to it.
			_miniGameFactories = miniGameFactories.ToArray();
		}
		
		/// <inheritdoc />
		public T GetMinigame<T>(int gameId, ILifetimeScope scope)
		{
			// Order matters: if two factories report the same id, the earlier one serves it.
			foreach (var factory in _miniGameFactories)
			{
				if (factory.IsMinigameExists(gameId))
				{
					return factory.GetMinigame<T>(gameId, scope);
				}
			}
			
			throw new NotImplementedException($"Minigame #{gameId} is not implemented yet");
		}

		/// <inheritdoc />
		public bool IsMinigameExists(int gameId)
		{
			return _miniGameFactories.Any(f => f.IsMinigameExists(gameId));
		}

		/// <inheritdoc />
		public Type GetMinigameType(int gameId)
		{
			foreach (var factory in _miniGameFactories)
			{
				if (factory.IsMinigameExists(gameId))
				{
					return factory.GetMinigameType(gameId);
				}
			}
			
			throw new NotImplementedException($"Minigame #{gameId} is not implemented yet");
		}

		/// <inheritdoc />
		public IEnumerable<Type> GetSupportedTypes()
		{
			// The types are concatenated lazily with no duplicate removal, so a type offered by
			// two factories appears twice.
			return _miniGameFactories.SelectMany(f => f.GetSupportedTypes());
		}
	}
}
