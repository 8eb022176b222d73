/*
 * Configures the dice bonus game for the bonus game framework, with a fixed holder ID, the
 * injected asset tag and no MFE background. When a container is requested, it assembles a minigame
 * set from the resource path and its parsed mapping, a data builder, the action builder and an
 * input processor, then wraps that set in a container. Before returning, it attaches an action
 * factory provider over the event bus to the container.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer
{
  public class Lucky8DiceBonusGameConfiguration : BonusGameConfigurationV1Base
  {
    private readonly IEventBusPublisher _eventBusPublisher;
    private readonly string _resourcePath;
    private readonly IAdditionalPersonalJackpotPanelInfo _personalJackpotPanelInfo;

    /// <summary>
    /// Keeps the event bus, resource path and jackpot panel info for container creation; the base
    /// class receives the service API, execution strategies, scene factory and animation player
    /// factory.
    /// </summary>
    public Lucky8DiceBonusGameConfiguration(IEventBusPublisher eventBusPublisher, string assetTag, string resourcePath, IAdditionalPersonalJackpotPanelInfo personalJackpotPanelInfo, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
      : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
    {
      this._eventBusPublisher = eventBusPublisher;
      this.AssetTag = assetTag;
      this._resourcePath = resourcePath;
      this._personalJackpotPanelInfo = personalJackpotPanelInfo;
    }

    public override string HolderId => "FeatureTopMostHolder";

    public override string AssetTag { get; }

    public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

    /// <summary>
    /// Builds a new set and container on every call; bonusGameData goes to the data builder
    /// together with 8, and additionalInfo is not used.
    /// </summary>
    protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
    {
      // The input processor receives name patterns for buttons and interact items with a {0}
      // placeholder, plus the root name.
      MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel> gameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>(0, new string[1]
      {
        this._resourcePath
      }, ResourceMappingUtils.ParseDictionary(Lucky8DiceBonusGameConstants.GetResourceMapping(this._resourcePath)), (IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>) new Lucky8DiceBonusGameDataBuilder(bonusGameData, 8), (IMinigameActionBuilder<Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>) new Lucky8DiceBonusGameActionBuilder(this._personalJackpotPanelInfo), (IInputProcessor<Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>) new Lucky8DiceBonusInputProcessor("btn_item_{0}", "root", "interact_item_{0}"));
      // Animation actions are published through the injected event bus under the BRITEVEX.BonusGame
      // source; the remaining arguments are left null.
      BonusGameActionFactoryContainerProvider factoryContainerProvider = new BonusGameActionFactoryContainerProvider(this._eventBusPublisher, null, "BRITEVEX.BonusGame", null, null);
      // No scene provider is passed to the container.
      MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel> bonusGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>((IMinigameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>) gameSet, (IMiniGameSceneProvider) null);
      // Attaches the event bus provider created above to this container before it is handed back.
      bonusGameContainer.SetActionFactoryContainerProvider((BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainerProvider) factoryContainerProvider);
      return (IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto>) bonusGameContainer;
    }
  }
}
