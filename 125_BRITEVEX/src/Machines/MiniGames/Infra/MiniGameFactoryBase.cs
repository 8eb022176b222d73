/*
 * Maps game ids to mini-game types, with the map supplied by each derived factory, and resolves
 * those types from an Autofac scope.
 */
using Autofac;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public abstract class MiniGameFactoryBase : IMiniGameFactory
    {
        private readonly ILifetimeScope _lifetimeScope;

        protected abstract Dictionary<int, Type> Minigames { get; }

        protected MiniGameFactoryBase(ILifetimeScope lifetimeScope)
        {
            _lifetimeScope = lifetimeScope;
        }

        /// <summary>
        /// Resolves from the given scope, or from the constructor's scope when scope is null. An
        /// unknown id throws NotImplementedException, and the cast throws if the resolved object
        /// isn't a T.
        /// </summary>
        public T GetMinigame<T>(int gameId, ILifetimeScope scope)
        {
            Type type;
            if (!Minigames.TryGetValue(gameId, out type))
            {
                throw new NotImplementedException($"Minigame #{gameId} is not implemented yet");
            }

            return (T)(scope ?? _lifetimeScope).Resolve(type);
        }

        public bool IsMinigameExists(int gameId)
        {
            return Minigames.ContainsKey(gameId);
        }

        public Type GetMinigameType(int gameId)
        {
            Type type;
            if (!Minigames.TryGetValue(gameId, out type))
            {
                throw new NotImplementedException($"Minigame #{gameId} is not implemented yet");
            }

            return type;
        }

        public IEnumerable<Type> GetSupportedTypes()
        {
            return Minigames.Values;
        }
    }
}
