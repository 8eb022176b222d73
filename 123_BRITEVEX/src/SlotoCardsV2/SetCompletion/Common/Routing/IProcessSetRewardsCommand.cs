/*
 * Processes a set reward asynchronously; callers await the returned task for its completion.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Routing
{
    public interface IProcessSetRewardsCommand
    {
        Task<Unit> Execute(SetReward setReward);
    }
}
