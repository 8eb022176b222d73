using System.Threading.Tasks;
using BonusGame.Api.Model.Dto.V2;
using BonusGame.Api.Service.V1;

namespace BonusGame.Api.Service.V2
{
    /// <summary>The bonus game service in the second version's shapes, with the games of a type (the stamp cards ask both); isFree is false unless given.</summary>
    public interface IBonusGameServiceV2Api : IBonusGameServiceInfoApi
    {
        Task<T> GetGamePreview<T>(string gameId, bool isFree = false) where T : BonusGameApiPreviewV2Dto;

        Task<T> PlayBonusGame<T>(string gameId, int pickedItemId, bool isFree = false) where T : BonusGameApiPlayV2Dto;
    }
}
