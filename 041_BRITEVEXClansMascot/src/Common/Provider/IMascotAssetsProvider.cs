/*
 * Asynchronously returns a string-to-string dictionary of text assets for one asset id and an
 * array of asset names; can be cancelled.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Common.Provider
{
    // Connects clansMascot assets' with CC assets. 
    
    internal interface IMascotAssetsProvider
    {
        Task<Dictionary<string, string>> GetTextAssets(string assetId, string[] assetNames, CancellationToken stopToken);
    }
}
