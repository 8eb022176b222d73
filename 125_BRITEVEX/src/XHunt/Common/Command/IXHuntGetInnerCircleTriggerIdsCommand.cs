/*
 * Resolves inner circle trigger ids as a string array from an asset key, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IXHuntGetInnerCircleTriggerIdsCommand
    {
        Task<string[]> Execute(string assetKey, CancellationToken token);
    }
}
