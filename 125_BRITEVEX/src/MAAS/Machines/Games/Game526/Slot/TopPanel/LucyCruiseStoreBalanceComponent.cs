/*
 * Keeps an on-screen counter of a second-currency store balance in step with the balance service,
 * and animates it upward when watermarks land or a bonus game reports a prize. On initialize it
 * finds its scene nodes and collect sound by configured ids, subscribes to three event-bus events
 * and to the service's balance-changed event, and shows the current balance at once. Landing and
 * bonus gains are added to the number currently shown on the counter, not to the service value,
 * and they animate through one shared animation-player channel. AddConfiguration must be called
 * before initialize, because every lookup reads the configuration.
 */
using System;
using System.Linq;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.CommonDialogs.Mediator.Dialogs.CommandDialog.Events;
using BRITEVEX.MAAS.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.AutoPlay.Events;
using BRITEVEX.Machines.Slots.Games.Common.Features.GameFeatureController;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.MachinesEngine.AppEvents;
using BRITEVEX.Money;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextValueFormatter.Contracts;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using SF.Common.Utils;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.TopPanel
{
  public class LucyCruiseStoreBalanceComponent : SlotComponentBase
  {
    /// <summary>
    /// This is the name of the animation-player channel that every balance animation from this
    /// component is added to and played on.
    /// </summary>
    private const string BalanceChannel = "LucyCruiseStoreBalanceComponent";
    private const string WinFromBonusAnimationStateId = "anim_wheelWin";
    private const string LucyCruiseInternalCurrencyWonEvent = "LucyCruiseInternalCurrencyWon";
    private ISlotsComponents526Configuration _configuration;
    private readonly ISecondCurrencyBalanceService _balanceService;
    private readonly IEventBusSubscriber _eventBusSubscriber;
    private readonly IChannelControllable _animationPlayer;
    private IDisposable[] _subscriptions;

    private ControlNode _watermarkContainer;
    private TextRendererNode _balanceCounter;

    private SoundPlayerNode _collectSoundObject;

    public LucyCruiseStoreBalanceComponent(ISecondCurrencyBalanceService balanceService,
        IEventBusSubscriber eventBusSubscriber, AnimationPlayerComponent animationPlayer)
    {
      _balanceService = balanceService;
      _eventBusSubscriber = eventBusSubscriber;
      // Only the player's channel interface is kept; the component passed in is not referenced
      // after construction.
      _animationPlayer = animationPlayer.AnimationPlayer;
    }

    public void AddConfiguration(ISlotsComponents526Configuration configuration)
    {
      _configuration = configuration;
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();

      // Both lookups search breadth-first by configured id. The counter is searched only inside
      // the container, so it must be one of its descendants.
      _watermarkContainer = GameEnvironment.RootScene.BfSearch<ControlNode>(_configuration.StoreBalanceContainerId);

      _balanceCounter = _watermarkContainer.BfSearch<TextRendererNode>(_configuration.StoreBalanceCounterId);

      // Takes the first sound player under the configured sound container; First throws if there
      // is none.
      _collectSoundObject = GameEnvironment.Sounds.BfSearch<ContainerNode>(_configuration.WatermarksCollectSoundId)
          .FindByType<SoundPlayerNode>().First();

      // The subscriptions are kept in one array so OnDispose can release them together.
      _subscriptions = new[]
      {
        _eventBusSubscriber.SubscribeDeserializableData<FirstFlyIconWatermarkLandedDto>("BRITEVEX.IconWatermarks",
            "FirstFlyIconWatermarkLanded",
            OnFirstWatermarkLanded),
        _eventBusSubscriber.SubscribeSimple("BRITEVEX.IconWatermarks", "LastFlyIconWatermarkLanded", OnLastWatermarkLanded),
        _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", LucyCruiseInternalCurrencyWonEvent, BonusGameFinishedWithPrize)
      };

      // The service's balance is shown straight away, before any change event arrives.
      var currencyBalance = _balanceService.GetCurrencyBalance(_configuration.CurrencyId);
      SetStoreBalance(currencyBalance);
      _balanceService.OnBalanceChanged += OnLucyCoinsBalanceChanged;
    }

    private void BonusGameFinishedWithPrize(object winData)
    {
      // A null payload is ignored: the counter does not change and the win state does not play.
      if (winData == null)
      {
        return;
      }

      // Any payload that is not a boxed double counts as zero, so the counter animates from its
      // shown value to the same value.
      double winAmmount = winData is double ? (double)winData : 0;

      // The start value is parsed from the counter text, not taken from the service, so the prize
      // is added to whatever is displayed at that moment.
      float currentBalance = TextHelpers.GetText(_balanceCounter).ConvertToFloat();
      UpdateStoreBalance(currentBalance, currentBalance + winAmmount);

      // The win state is added to the same channel after the count-up. The container's state
      // machine is fetched by a lambda when the action runs.
      _animationPlayer.AddInChannel(BalanceChannel,
        new ChangeStateAction(WinFromBonusAnimationStateId, ()=> _watermarkContainer.StateMachine));
      _animationPlayer.PlayChannel(BalanceChannel);
    }

    protected override void OnDispose()
    {
      base.OnDispose();
      _subscriptions.DisposeAll();
      // Removing the handler stops the service's event from keeping a reference to this component.
      _balanceService.OnBalanceChanged -= OnLucyCoinsBalanceChanged;
    }

    private void OnLucyCoinsBalanceChanged(double balance, CurrencyId currencyId, BalanceUpdateType balanceUpdateType)
    {
      // Changes to other currencies are ignored. A matching change overwrites the counter
      // directly, with no animation.
      if (currencyId == _configuration.CurrencyId)
      {
        SetStoreBalance(balance);
      }
    }

    private void OnFirstWatermarkLanded(FirstFlyIconWatermarkLandedDto dto)
    {
      // A first landing with an ItemsAmount of 1 is handled exactly like a last landing; any other
      // amount leaves the update to the last-landed event.
      if (dto.ItemsAmount == 1)
      {
        OnLastWatermarkLanded();
      }
    }

    private void OnLastWatermarkLanded()
    {
      // The gain is the total value of the watermarks in the current response, added to the
      // displayed value. For example, if the counter shows 1200 and the watermarks total 300, the
      // counter animates from 1200 to 1500.
      var watermarksTotalValue = LucyCruiseUtils.GetWatermarksTotalValue(CurrentResponse);
      var currentBalance = TextHelpers.GetText(_balanceCounter).ConvertToFloat();

      var newBalance = currentBalance +  watermarksTotalValue;

      UpdateStoreBalance(currentBalance, newBalance);
    }

    private void SetStoreBalance(double value)
    {
      // The cast to long drops any fraction, so 12.9 shows as 12. The result is then formatted
      // with thousands separators.
      var text = ((long) value).ToCommaSeparatedString();
      _balanceCounter.ChangeText(text);
    }

    /// <summary>
    /// Runs the count-up, the collect sound and a state sequence together: the container waits for
    /// its anim state, then switches to show. As an async void method it returns to the caller at
    /// its first await, so callers go on before the channel finishes.
    /// </summary>
    private async void UpdateStoreBalance(double oldValue, double newValue)
    {
      ParallelInterval action = new ParallelInterval(
        new AnimateTextProgressAction(_balanceCounter, oldValue, newValue, 100),
        new PlaySoundAction(_collectSoundObject),
        new SeriesAction(
            new WaitStateAction("anim", new StateMachineSource(() => _watermarkContainer.StateMachine)),
            new ChangeStateAction("show", () => _watermarkContainer.StateMachine)
        )
      );
      _animationPlayer.AddInChannel(BalanceChannel, action);
      _animationPlayer.PlayChannel(BalanceChannel);
      await _animationPlayer.WaitForChannelFinished(BalanceChannel);
    }
  }
}
