/*
 * Carries the inputs of a chase-info request; XHuntInfoContext stores them unchanged in get-only
 * properties set once in its constructor.
 */
using System.Threading;

namespace BRITEVEX.XHunt.Api.Context
{
    /// <summary>A request for a chase's brief info ("BRITEVEX.XHunt"/"GetXHuntInfo"); ForceUpdate skips the caches.</summary>
    public interface IXHuntInfoContext
    {
        string ChaseId { get; }
        bool ForceUpdate { get; }
        CancellationToken Token { get; }
    }

    public class XHuntInfoContext : IXHuntInfoContext
    {
        /// <summary>
        /// No argument is checked, so a null chaseId passes through as given.
        /// </summary>
        public XHuntInfoContext(string chaseId, bool forceUpdate, CancellationToken token)
        {
            ChaseId = chaseId;
            ForceUpdate = forceUpdate;
            Token = token;
        }

        public string ChaseId { get; }
        public bool ForceUpdate { get; }
        public CancellationToken Token { get; }
    }
}
