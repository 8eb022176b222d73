/*
 * Serves the album sets screen from the regular album state: per-set progress and counts, logo
 * URLs and the first set. Progress figures come from the set progress calculator. GetShinySetState
 * pairs a regular set with its shiny counterpart only when all of these hold: shinable is still
 * available, a shiny album storage exists, and the shiny info maps both the album and the set,
 * with the set unlocked.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
  internal class AlbumSetsInteractor : IAlbumSetsInteractor
  {
    private readonly ICollectionAlbumStorage _collectionAlbumStorage;
    private readonly ISetProgressCalculator _progressCalculator;
    private readonly IAlbumUrlResolver _urlResolver;
    private readonly IShinyInfoStorage _shinyInfoStorage;
    private readonly IShinableAlbumFlagProvider _shinableAlbumFlagProvider;

    public AlbumSetsInteractor(
      ICollectionAlbumStorage collectionAlbumStorage,
      ISetProgressCalculator progressCalculator,
      IAlbumUrlResolver urlResolver,
      IShinyInfoStorage shinyInfoStorage,
      IShinableAlbumFlagProvider shinableAlbumFlagProvider)
    {
      _collectionAlbumStorage = collectionAlbumStorage;
      _progressCalculator = progressCalculator;
      _urlResolver = urlResolver;
      _shinyInfoStorage = shinyInfoStorage;
      _shinableAlbumFlagProvider = shinableAlbumFlagProvider;
    }

    public AlbumState State => _collectionAlbumStorage.RegularAlbumStorage.State.Value;

    public float GetCollectProgress(SetState set)
    {
      return _progressCalculator.GetCollectProgress(set);
    }

    public int GetCollectedCardsCount(SetState set)
    {
      return _progressCalculator.GetCollectedCount(set);
    }

    public int GetCardsCount(SetState set)
    {
      // Counts every card in the set, while GetCollectedCardsCount leaves the collected count to
      // the calculator.
      return set.Cards.Count();
    }

    public string GetLogoUrl(SetState set)
    {
      return _urlResolver.GetAlbumSetTitleLogoUrl(set.Config);
    }

    public string GetBrandedLogoUrl(SetState set)
    {
      // The branded logo uses the configured image URL as it is, without going through the URL
      // resolver.
      return set.Config.ImageUrl;
    }

    public SetState GetShinySetState(SetState regularSet)
    {
      var regularAlbumId = _collectionAlbumStorage.RegularAlbumStorage.State.Value.Id;
      var shinableIsExpired = !_shinableAlbumFlagProvider.IsShinableAvailableByRegularAlbumId(regularAlbumId);
      var isDisabledShinyAlbum = _collectionAlbumStorage.ShinyAlbumStorage == null;

      // If either check fails, the method returns null before it touches the shiny info.
      if (shinableIsExpired || isDisabledShinyAlbum)
      {
        return null;
      }

      if (_shinyInfoStorage.ShinyInfo.AlbumsInfo.TryGetByRegularId(regularAlbumId, out var albumInfo))
      {
        if (albumInfo.ShinySetsMap.TryGetByRegularId(regularSet.Id, out var setMap) &&
            setMap.State == ShinySetActivityState.Unlocked)
        {
          // Returns null when the mapped shiny set id has no matching set in the shiny album
          // state. It also returns null for a locked set or a missing mapping.
          return _collectionAlbumStorage.ShinyAlbumStorage.State.Value.Sets.FirstOrDefault(state => state.Id == setMap.ShinySetId);
        }
      }

      return null;
    }

    public SetState GetFirstSetState()
    {
      // Null when the regular album has no sets.
      return _collectionAlbumStorage.RegularAlbumStorage.State.Value.Sets.FirstOrDefault();
    }
  }
}
