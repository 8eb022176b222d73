using System.Threading.Tasks;
using BonusGame.Api.Model.Dto.V2;

namespace BonusGame.Api.Service.V2
{
    public interface IBonusGameServiceV2Api
    {
        Task<T> GetGamePreview<T>(string gameId, bool isFree) where T : BonusGameApiPreviewV2Dto;

        Task<T> PlayBonusGame<T>(string gameId, int pickedItemId, bool isFree) where T : BonusGameApiPlayV2Dto;
    }
}
