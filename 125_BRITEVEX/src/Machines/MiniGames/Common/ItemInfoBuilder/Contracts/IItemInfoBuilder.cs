/*
 * Turns one common server response into an array of ItemInfo entries.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;

namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Contracts
{
    public interface IItemInfoBuilder
    {
        ItemInfo[] Build(CommonResponse response);
    }
}
