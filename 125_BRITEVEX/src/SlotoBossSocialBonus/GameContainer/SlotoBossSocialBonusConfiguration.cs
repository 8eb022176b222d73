/*
 * Plugs this bonus into the shared social bonus configuration. It exposes settings-driven ids,
 * hides the user panel, and assembles the mini-game container from the configured scene, an
 * id-to-object mapping, a data builder and an action builder. One animation player and one Random
 * are created per configuration and shared by every container it builds. The animation player is
 * released in Dispose.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;
using BRITEVEX.SlotoBossSocialBonus.Registration;
using BRITEVEX.SocialBonus.Controller;
using BRITEVEX.SocialBonus.Common;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer {
	public class SlotoBossSocialBonusConfiguration :
		SocialBonusGameConfigurationBase<SlotoBossSocialBonusStartModel, SlotoBossSocialBonusClickModel> {
		private readonly IGameSession _gameSession;
		private readonly SlotoBossBonusRegistrationSettings _settings;
		private readonly IAnimationPlayer _animationPlayer;
		private readonly Random _random;

		public SlotoBossSocialBonusConfiguration(IBonusGameAnimationPlayerFactory animationPlayerFactory,
			IGameSession gameSession, IMiniGameSceneProvider miniGameSceneProvider,
			IActionFactoryContainerProvider actionFactory,
			Func<IInputProcessor<SlotoBossSocialBonusStartModel, SlotoBossSocialBonusClickModel>> inputProcessorFactory,
			SlotoBossBonusRegistrationSettings settings) : base(
			miniGameSceneProvider, actionFactory, inputProcessorFactory) {
			_animationPlayer = animationPlayerFactory.Create();
			_gameSession = gameSession;
			_settings = settings;
			_random = new Random();
		}

		public override bool ShowUserPanel => false;

		public override string HolderId => _settings.HolderId;
		public override string AssetsTag => _settings.AssetsTag;

		public override IMiniGameContainer<ISocialBonusData, ISocialBonusData> GetSocialBonusMiniGameContainer() {
			// A new set and container are built on each call. The input processor factory is
			// invoked each time, so each container gets its own processor. The set id is 0, and
			// the scene list holds only the configured scene path.
			var miniGameSet =
				new MiniGameSet<ISocialBonusData, ISocialBonusData, SlotoBossSocialBonusStartModel,
					SlotoBossSocialBonusClickModel>(0, new[] {_settings.ScenePath},
					ResourceMappingUtils.ParseDictionary(SlotoBossSocialBonusConstants.InGameIdMapping(_settings.ScenePath)),
					new SlotoBossSocialBonusDataBuilder(_gameSession, _settings.InRoom), new SlotoBossSocialBonusActionBuilder(_animationPlayer, _random,
						_settings.GameId, _settings.InRoom, _settings.MachineId, _settings.ChipsStateKey),
					InputProcessorFactory());
			var miniGameContainer =
				new MiniGameContainer<ISocialBonusData, ISocialBonusData, SlotoBossSocialBonusStartModel,
					SlotoBossSocialBonusClickModel>(miniGameSet, MiniGameSceneProvider);
			// Set before returning, so the caller receives a container that already has its action
			// factories.
			miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);
			return miniGameContainer;
		}

		public override void Dispose() {
			// Released before base disposal, since this configuration created it from the factory.
			_animationPlayer.Dispose();
			base.Dispose();
		}
	}
}
