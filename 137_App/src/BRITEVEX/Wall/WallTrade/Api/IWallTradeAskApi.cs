// The wall server's ask calls: the features' ask limits, and an ask for an item of a feature.
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Wall.WallTrade.Model.Ask.Dto;

namespace BRITEVEX.Wall.WallTrade.Api
{
    public interface IWallTradeAskApi
    {
        Task<WallTradeFeatureAskInfoDto[]> GetAskInfo();

        Task<UniformResponse<WallTradeFeatureAskResponseDto>> AskItem(string featureName, WallTradeFeatureAskRequestDto request);
    }
}
