/*
 * Handles the HeroGameRestore event bus command by restoring a puzzle card game for a hero.
 * ProcessCommand checks that parameters exist and that the hero's feature is enabled. It then
 * turns the hero id into a game type through the type map and awaits the restore command with the
 * parameters' view context and stop token.
 */
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.PuzzleCardGame.API.HeroGame.Context;
using BRITEVEX.PuzzleCardGame.Game.Recovery.Command;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Command
{
    public class HeroGameRestoreEventBusCommand : EventBusCommand<HeroGameRestoreParameters>
    {
        private readonly IHeroGameFeatureVerificator _featureVerificator;
        private readonly IHeroGameTypeMap _heroGameTypeMap;
        private readonly IRestorePuzzleCardGameCommand _restorePuzzleCardGameCommand;

        public HeroGameRestoreEventBusCommand(ResponseWithTopic responseWithTopic,
                                              IEventBusService busService,
                                              IHeroGameFeatureVerificator featureVerificator,
                                              IHeroGameTypeMap heroGameTypeMap,
                                              IRestorePuzzleCardGameCommand restorePuzzleCardGameCommand) 
            : base(responseWithTopic, busService)
        {
            _featureVerificator = featureVerificator;
            _heroGameTypeMap = heroGameTypeMap;
            _restorePuzzleCardGameCommand = restorePuzzleCardGameCommand;
        }

        protected override async Task ProcessCommand(HeroGameRestoreParameters param)
        {
            // Missing parameters, hero ids of zero or below, heroes without a feature and disabled
            // features all end the command here without a restore.
            if (param == null || !_featureVerificator.VerifyFeatureHeroGameEnable(param.HeroId))
                return;

            // GetGameTypeByHero gives null for a hero not in the type map, even when the feature
            // check above has passed for this id.
            string heroGameType = _heroGameTypeMap.GetGameTypeByHero(param.HeroId);

            await _restorePuzzleCardGameCommand.Execute(param.ViewContext, heroGameType, param.StopToken);
        }
    }
}
