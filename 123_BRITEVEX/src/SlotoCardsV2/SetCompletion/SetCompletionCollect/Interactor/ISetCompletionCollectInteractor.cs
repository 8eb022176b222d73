/*
 * Single set completion collect: bool checks for bonus reward support by album and for enablement,
 * and an async collect of one set.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Interactor
{
    internal interface ISetCompletionCollectInteractor
    {
        bool IsRewardWithBonusesSupported(int albumId);
        bool IsRewardWithBonusEnabled();
        Task<Unit> CollectSetCompletionReward(SetCompletionInfo setCompletion);
    }
}
