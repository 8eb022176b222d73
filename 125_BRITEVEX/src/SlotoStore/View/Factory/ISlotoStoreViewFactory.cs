/*
 * Factory contract for tag-identified views: Request returns nothing, Load reports a bool, and
 * Create and LoadAndCreate return a T that must be a class implementing IDisposableOwner and
 * IDisposable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;

namespace BRITEVEX.SlotoStore.View.Factory
{
    public interface ISlotoStoreViewFactory
    {
        void Request(string resourceTag);

        Task<bool> Load(string resourceTag, CancellationToken cancellationToken);

        Task<T> Create<T>(string resourceTag, CancellationToken cancellationToken)
            where T : class, IDisposableOwner, IDisposable;

        Task<T> LoadAndCreate<T>(string resourceTag, CancellationToken cancellationToken)
            where T : class, IDisposableOwner, IDisposable;
    }
}
