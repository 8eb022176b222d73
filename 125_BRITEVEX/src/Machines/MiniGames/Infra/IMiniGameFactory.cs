/*
 * Resolves minigames by game id from an Autofac lifetime scope, and reports whether an id exists,
 * the type for an id, and every supported type.
 */
using System;
using System.Collections.Generic;
using Autofac;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public interface IMiniGameFactory
    {
        T GetMinigame<T>(int gameId, ILifetimeScope scope);
        bool IsMinigameExists(int gameId);
        Type GetMinigameType(int gameId);
        IEnumerable<Type> GetSupportedTypes();
    }
}
