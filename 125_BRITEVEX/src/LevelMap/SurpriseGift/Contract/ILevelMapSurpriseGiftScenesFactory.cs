/*
 * Creates the surprise gift popup view asynchronously, given a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelMap.SurpriseGift.Contract
{
    public interface ILevelMapSurpriseGiftScenesFactory
    {
        Task<ILevelMapSurpriseGiftView> CreateSurpriseGiftPopup(CancellationToken token);
    }
}
