/*
 * Contract for creating a view of type T asynchronously, limited to IDisposableOwner types and
 * cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;

namespace BRITEVEX.Trophies.Common.Cache
{
    public interface IViewResolver
    {
        Task<T> Create<T>(CancellationToken token)
            where T: IDisposableOwner;
    }
}
