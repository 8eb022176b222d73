/*
 * Front door for hero game use: each call first asks the verificator whether the relevant hero
 * game is registered and feature-enabled. Only then does it hand off to the activator or the info
 * loader. A failed check returns a completed task with null rather than throwing, while bad
 * parameters for info lookups throw.
 */
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.HeroGameCore.Common.Configuration;
using BRITEVEX.HeroGameCore.Activation;
using BRITEVEX.HeroGameCore.Info;

namespace BRITEVEX.HeroGameCore.Root
{
    internal class HeroGameInteractor : IHeroGameInteractor
    {
        private readonly IHeroGameVerificator _heroGameVerificator;
        private readonly IHeroGameActivator _heroGameActivator;
        private readonly IHeroGameInfoLoader _heroGameInfoLoader;

        public HeroGameInteractor(IHeroGameVerificator heroGameVerificator, IHeroGameActivator heroGameActivator, IHeroGameInfoLoader heroGameInfoLoader)
        {
            _heroGameVerificator = heroGameVerificator;
            _heroGameActivator = heroGameActivator;
            _heroGameInfoLoader = heroGameInfoLoader;
        }

        public System.Threading.Tasks.Task<ExternalGameInfo> Activate(ActivateHeroParameters parameters)
        {
            // Checks this single hero by id, so a hero with no registered config or a disabled
            // feature never reaches the activator.
            if (!_heroGameVerificator.VerifyHeroGame(parameters.HeroId))
            {
                return System.Threading.Tasks.Task.FromResult<ExternalGameInfo>(null);
            }

            return _heroGameActivator.Activate(parameters.HeroId, parameters.ActivationSource);
        }

        public System.Threading.Tasks.Task<HeroGameInfo[]> GetAvailableHeroGames(bool useCache)
        {
            if (!_heroGameVerificator.VerifyAnyHeroGameEnabled())
            {
                // Null, not an empty array, signals that no hero game is enabled at all.
                return System.Threading.Tasks.Task.FromResult<HeroGameInfo[]>(null);
            }

            return _heroGameInfoLoader.LoadHeroGamesInfo(useCache);
        }

        public System.Threading.Tasks.Task<HeroGameInfo> GetHeroGameInfo(GetHeroGameInfoParameters parameters)
        {
            if (parameters == null)
            {
                throw new System.ArgumentNullException(nameof(parameters), "Can not be null!");
            }

            bool useCache = parameters.UseCache;

            // Hero criteria skip loading entirely when that hero fails verification.
            if (parameters.Criteria is GetHeroGameInfoParameters.HeroCriteria heroCriteria)
            {
                if (!_heroGameVerificator.VerifyHeroGame(heroCriteria.HeroId))
                {
                    return System.Threading.Tasks.Task.FromResult<HeroGameInfo>(null);
                }

                return _heroGameInfoLoader.LoadHeroGameInfo(heroCriteria.HeroId, useCache);
            }

            // Album criteria only require that some hero game is enabled. The loaded list is then
            // searched by album id, and the builder has already dropped unverified heroes from it.
            if (parameters.Criteria is GetHeroGameInfoParameters.AlbumCriteria albumCriteria)
            {
                if (!_heroGameVerificator.VerifyAnyHeroGameEnabled())
                {
                    return System.Threading.Tasks.Task.FromResult<HeroGameInfo>(null);
                }

                return _heroGameInfoLoader.LoadHeroGameInfoForAlbum(albumCriteria.AlbumId, useCache);
            }

            // A null Criteria or any other criteria type ends up here.
            throw new System.ArgumentException("Incompatible criteria for extract HeroGameInfo.", nameof(parameters.Criteria));
        }
    }
}
