/*
 * Previews and plays bonus games, answering in the first version's response shapes.
 */
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto.V1;

namespace BonusGame.Api.Service.V1
{
    public interface IBonusGameServiceV1Api
    {
        Task<BonusGameApiPreviewDto> GetGamePreview(string gameId, bool isFree);

        Task<BonusGameApiPlayDto> PlayBonusGame(string gameId, int pickedItemId, bool isFree);
    }
}
