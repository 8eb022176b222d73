/*
 * Disposable lookup of GameComponent objects by string id, carrying its own Id and returning one
 * typed match or a read-only list of all of them.
 */
using System;
using System.Collections.Generic;
using Monosyne.Components;

namespace BRITEVEX.AnimationBuilder.Contracts.ResourceProvider
{
    public interface IResourceProvider : IDisposable
    {
        string Id { get; }

        T GetObjectById<T>(string objectId) where T : GameComponent;

        IReadOnlyList<T> GetAllObjectsById<T>(string objectId) where T : GameComponent;
    }
}
