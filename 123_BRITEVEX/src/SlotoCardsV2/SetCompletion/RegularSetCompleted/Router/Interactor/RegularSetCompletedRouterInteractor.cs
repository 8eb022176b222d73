/*
 * Gives the regular set router the completed sets held in storage and the reward for a given set
 * and album.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router.Interactor
{
    internal class RegularSetCompletedRouterInteractor : IRegularSetCompletedRouterInteractor
    {
        private readonly IRegularSetCompletedStorage _setCompletionStorage;
        private readonly IAlbumRewardProvider _albumRewardProvider;

        public RegularSetCompletedRouterInteractor(IRegularSetCompletedStorage setCompletionStorage, IAlbumRewardProvider albumRewardProvider)
        {
            _setCompletionStorage = setCompletionStorage;
            _albumRewardProvider = albumRewardProvider;
        }

        public SetCompletionInfo[] GetRegularCompletedSets()
        {
            // ToArray takes a snapshot, so sets added to storage later do not change an array
            // already handed out.
            return _setCompletionStorage.CompletedSetsInfo.ToArray();
        }

        public SetReward GetSetReward(int setId, int albumId)
        {
            // The provider is called with the album id first and the set id second.
            return _albumRewardProvider.GetSetReward(albumId, setId);
        }
    }
}
