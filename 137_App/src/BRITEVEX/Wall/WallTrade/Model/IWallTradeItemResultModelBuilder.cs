// Turns the wall server's answer to a sent item into the trade's result.
using ApiCommunication.Network;
using BRITEVEX.Wall.WallTrade.Model.Dto;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public interface IWallTradeItemResultModelBuilder
    {
        WallTradeItemResultModel Build(UniformResponse<WallTradeItemResultDto> response);
    }
}
