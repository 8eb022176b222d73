// Sends an item asked on the wall (the trade order of a feature) to the asker through the wall server.
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Wall.WallTrade.Model.Dto;

namespace BRITEVEX.Wall.WallTrade.Api
{
    public interface IWallSendTradeItemApi
    {
        Task<UniformResponse<WallTradeItemResultDto>> SendItem(string featureName, string orderId);
    }
}
