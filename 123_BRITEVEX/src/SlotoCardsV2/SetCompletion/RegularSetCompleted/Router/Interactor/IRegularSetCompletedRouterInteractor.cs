/*
 * Supplies the regular completed sets and the reward for one set; GetSetReward takes the set id
 * before the album id.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router.Interactor
{
    internal interface IRegularSetCompletedRouterInteractor
    {
        SetCompletionInfo[] GetRegularCompletedSets();
        SetReward GetSetReward(int setId, int albumId);
    }
}
