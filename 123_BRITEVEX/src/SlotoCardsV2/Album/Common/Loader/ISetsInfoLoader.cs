/*
 * Loads SetConfig objects asynchronously for the given set ids within one album, returned as an
 * array.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Loader
{
    public interface ISetsInfoLoader
    {
        Task<SetConfig[]> LoadSetConfigs(int albumId, int[] setsIds);
    }
}
