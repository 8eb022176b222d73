/*
 * Supplies mascot info models for each clan: a fetch keyed by cache token, a variant, and a record
 * of a bought extend item.
 */
using System.Threading.Tasks;
using System.Threading;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.Provider
{
    internal interface IMascotInfoProvider
    {
        Task<ClansMascotInfoModel> GetMascotInfo(string clanId, string cacheToken, CancellationToken stopToken);
        /// <summary>
        /// This variant takes a view context id instead of a cache token.
        /// </summary>
        Task<ClansMascotInfoModel> GetMascotInfoWithOverlay(string clanId, string viewContextId,
            CancellationToken stopToken);
        /// <summary>
        /// Records a bought extend item for a clan, the same signature as the mutable storage
        /// method.
        /// </summary>
        void AddBoughtExtendItem(string extendItemId, string clanId);
    }
}
