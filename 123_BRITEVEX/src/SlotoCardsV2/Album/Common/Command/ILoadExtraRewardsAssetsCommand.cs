/*
 * Resolves extra-reward strings for an album's sets asynchronously, in the Dictionary<int, string>
 * shape IAlbumConfigBuilder.Build takes as setsExtraRewardUrls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;


namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface ILoadExtraRewardsAssetsCommand
    {
        Task<Dictionary<int, string>> Execute(int albumId, SetConfigDto[] sets);
    }
}
