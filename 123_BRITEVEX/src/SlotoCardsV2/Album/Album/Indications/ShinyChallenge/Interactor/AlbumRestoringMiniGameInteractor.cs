/*
 * Fetches hero game information for a given album by sending a HeroGameGetHeroInfo command to the
 * hero game core through the command proxy, asking for re-completion info to be included.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Interactor
{
    using System.Threading;
    using System.Threading.Tasks;
    using EventBusExtensions.Commands;
    using HeroGameCore.Api.Model;
    using HeroGameCore.Api.Parameters;

    internal class AlbumRestoringMiniGameInteractor : IAlbumRestoringMiniGameInteractor
    {
        private readonly GenericCommandProxy _commandProxy;

        public AlbumRestoringMiniGameInteractor(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public Task<HeroGameInfo> GetHeroGameInfo(int albumId, CancellationToken cancellationToken)
        {
            return LoadHeroGameForAlbum(albumId);
        }

        private Task<HeroGameInfo> LoadHeroGameForAlbum(int albumId)
        {
            // The album criteria selects the hero game by album id; extractRecompletionInfo is
            // true here, while the shiny challenge interactor passes false.
            var parameters = new GetHeroGameInfoParameters(
                new GetHeroGameInfoParameters.AlbumCriteria(albumId), 
                extractRecompletionInfo: true);
            return _commandProxy.Execute<HeroGameInfo, GetHeroGameInfoParameters>(
                "BRITEVEX.HeroGameCore",
                "HeroGameGetHeroInfo",
                parameters);
        }
    }
}
