// The program's own MolezillaSocialBonusGameConfiguration, held by no file: written from the module that builds it (one
// per registration settings) and its sibling SlotoBossSocialBonusConfiguration: the settings' scene, holder and assets
// tag, the game's data and action builders (one Random shared with the builder), and a fresh input processor per container.
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Controller;
using BRITEVEX.Tutorial.Service;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer
{
    /// <summary>
    /// Turns the registration settings' holder, assets tag and scene into a mini game container.
    /// The scene provider, action factory and input processor factory go to the base class, which
    /// exposes them as MiniGameSceneProvider, ActionFactory and InputProcessorFactory.
    /// </summary>
    public class MolezillaSocialBonusGameConfiguration :
        SocialBonusGameConfigurationBase<MolezillaSocialBonusGameStartModel, MolezillaSocialBonusGameClickModel>
    {
        private readonly ITutorialService _tutorialService;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Shared with every action builder this configuration makes, so all of its containers draw
        /// from one random sequence.
        /// </summary>
        private readonly Random _random;
        private readonly SocialBonusRegistrationSettings _settings;

        public MolezillaSocialBonusGameConfiguration(ITutorialService tutorialService, IGameSession gameSession,
            IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory,
            Func<IInputProcessor<MolezillaSocialBonusGameStartModel, MolezillaSocialBonusGameClickModel>> inputProcessorFactory,
            Random random, SocialBonusRegistrationSettings settings)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory)
        {
            _tutorialService = tutorialService;
            _gameSession = gameSession;
            _random = random;
            _settings = settings;
        }

        public override string HolderId => _settings.HolderId;

        public override string AssetsTag => _settings.AssetsTag;

        /// <summary>
        /// Builds a new set and a new container on every call; only the random source and the
        /// injected services are reused.
        /// </summary>
        public override IMiniGameContainer<ISocialBonusData, ISocialBonusData> GetSocialBonusMiniGameContainer()
        {
            // The set gets the settings' scene path as its only scene and an id mapping built from
            // that same path, so every object the builders name resolves inside that scene.
            // InputProcessorFactory is invoked here, which gives each container its own input
            // processor.
            var miniGameSet = new MiniGameSet<ISocialBonusData, ISocialBonusData, MolezillaSocialBonusGameStartModel,
                MolezillaSocialBonusGameClickModel>(0, new[] { _settings.ScenePath },
                ResourceMappingUtils.ParseDictionary(MolezillaSocialBonusGameConstants.InGameIdMapping(_settings.ScenePath)),
                new MolezillaSocialBonusGameDataBuilder(_gameSession, _tutorialService),
                new MolezillaSocialBonusGameActionBuilder(_random),
                InputProcessorFactory());
            var miniGameContainer = new MiniGameContainer<ISocialBonusData, ISocialBonusData, MolezillaSocialBonusGameStartModel,
                MolezillaSocialBonusGameClickModel>(miniGameSet, MiniGameSceneProvider);
            // Set before returning, so the caller receives a container that already has its action
            // factory provider.
            miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);
            return miniGameContainer;
        }
    }
}
