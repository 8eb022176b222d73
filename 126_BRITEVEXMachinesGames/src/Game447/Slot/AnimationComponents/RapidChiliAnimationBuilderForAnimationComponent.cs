/*
 * Builds the animation sequences shared by the Rapid Chili spin components and starts their bonus
 * game. Each component creates one instance and calls OnInitialize, which subscribes to the
 * personal-jackpot popup event, and later OnDispose, which releases that subscription. The popup
 * list that event delivers is stored and only read when CreateRapidIconAnimation builds its popup
 * steps, so popups that arrive after a build are not part of that sequence. StartBonusGame finds
 * the external-game trigger for the machine's bonus type in a spin response and publishes it as
 * BonusGameData on the "BRITEVEX.BonusGame" channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
// using BRITEVEX.Contracts.EventBus; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game447.Slot.NpJackpotState;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game447.Slot.AnimationComponents
{
    /// <summary>
    /// Holds no animation state of its own apart from the last popup list received; every Create
    /// method builds a new action tree from the FeaturesEventDto it is given.
    /// </summary>
    public class RapidChiliAnimationBuilderForAnimationComponent
    {
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;

        /// <summary>
        /// Holds the event-bus subscriptions made in OnInitialize so that OnDispose can dispose
        /// them all.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        /// <summary>
        /// Stays null until the first "PersonalJackpots.ShowPopups" event arrives, and is replaced
        /// whole by each later event.
        /// </summary>
        private List<PersonalJackpotShowPopupEventInfo> _wonJackpotData;

        /// <summary>
        /// When this is null, bonus types are looked up in
        /// RapidChiliConstants.FsBonusTypeByMachineId instead.
        /// </summary>
        private Dictionary<int, string> _fsBonusTypeByMachineId;

        public RapidChiliAnimationBuilderForAnimationComponent(ISlotEventDispatcher slotEventDispatcher, 
            IEventBusService eventBusService, 
            IChannelControllable animationPlayer,
            Dictionary<int, string> fsBonusTypeByMachineId)
        {
            _slotEventDispatcher = slotEventDispatcher;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayer;
            _subscriptions = new List<IDisposable>();
            _fsBonusTypeByMachineId = fsBonusTypeByMachineId;
        }

        /// <summary>
        /// Must run before the popup steps are built, or _wonJackpotData stays null and no popups
        /// are added.
        /// </summary>
        public void OnInitialize()
        {
            _subscriptions.Add(
                _eventBusService.Subscribe<List<PersonalJackpotShowPopupEventInfo>>(
                    "InternalSlot", "PersonalJackpots.ShowPopups",
                    GetWonJackpotData));
        }

        /// <summary>
        /// For example, with gameId 7 the bonus type is the map's entry for key 7, taken from the
        /// injected map or else from the constants. A missing key throws KeyNotFoundException
        /// before anything is published.
        /// </summary>
        public void StartBonusGame(SpinResponseEx response, int gameId)
        {
            string bonusType = _fsBonusTypeByMachineId != null
                ? _fsBonusTypeByMachineId[gameId]
                : RapidChiliConstants.FsBonusTypeByMachineId[gameId];
            BonusGameData bonusData = GetBonusGameData(response, gameId, bonusType);
            _eventBusService.Publish("BRITEVEX.BonusGame", "StartBonusGame", bonusData);
        }

        /// <summary>
        /// Adds nothing when "FlyCoinFeature" is absent. Otherwise it plays "Intro Set" in the
        /// series, then starts "FlyAnim" followed by "DisposeActions" inside the "FlyChanellId"
        /// channel.
        /// </summary>
        public virtual AbstractIntervalAction CreateFlyChiliAnimation(FeaturesEventDto featuresEventDto)
        {
            IActionBuilder result = QuickSeriesActionBuilder.CreateActionBuilder();

            if (featuresEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                result.Add(featuresEventDto.GetAnimationById(
                    "FlyCoinFeature",
                    "Intro Set"));
                // The channel is the one BuildWaitForChannels waits on, which lets callers hold a
                // later step until this part has stopped.
                result.Add(new PlayInChannelAction(
                    "FlyChanellId",
                    new QuickSeriesAction
                    {
                        featuresEventDto.GetAnimationById(
                            "FlyCoinFeature",
                            "FlyAnim"),
                        featuresEventDto.GetAnimationById(
                            "FlyCoinFeature",
                            "DisposeActions"),
                    },
                    _animationPlayer));
            }

            return result.Build();
        }

        /// <summary>
        /// The channel id must stay identical to the one used in CreateFlyChiliAnimation, or the
        /// wait no longer tracks the fly animation.
        /// </summary>
        public AbstractIntervalAction BuildWaitForChannels()
        {
            return new WaitForChannelStopAction("FlyChanellId", _animationPlayer);
        }

        /// <summary>
        /// When the rapid-fire feature is present, the steps run in this order: "Anim Set", then
        /// "Play Set" grouped in a ParallelInterval with the jackpot-panel animation, then
        /// "DisposeActions", the jackpot popups, and finally the panel-enable step. Without the
        /// feature, nothing is added.
        /// </summary>
        public AbstractIntervalAction CreateRapidIconAnimation(
            FeaturesEventDto featuresEventDto, 
            AbstractIntervalAction enableButtonPanelAction)
        {
            IActionBuilder result = QuickSeriesActionBuilder.CreateActionBuilder();
            if (featuresEventDto.IsFeatureAvailable(RapidChiliConstants.RapidFireFeatureId))
            {
                result.Add(featuresEventDto.GetAnimationById(
                    RapidChiliConstants.RapidFireFeatureId,
                    "Anim Set"));
                result.Add(new ParallelInterval
                {
                    featuresEventDto.GetAnimationById(
                        RapidChiliConstants.RapidFireFeatureId,
                        "Play Set"),
                    CreateJackpotPanelAnimation(featuresEventDto)
                });
                result.Add(featuresEventDto.GetAnimationById(
                    RapidChiliConstants.RapidFireFeatureId,
                    "DisposeActions"));

                result.Add(CreateShowJackpotPopupAnimation());

                // The caller's enable action is used only when the jackpot-panel feature exists.
                // This matches CreateStopSpinAnimation, so the panel is re-enabled only when the
                // same condition caused it to be disabled.
                AbstractIntervalAction enableBottomPanel = featuresEventDto.IsFeatureAvailable(RapidChiliConstants.JackpotPanelAnimationFeatureId)
                    ? enableButtonPanelAction
                    : new EmptyIntervalAction(0);
                result.Add(enableBottomPanel);
            }

            return result.Build();
        }

        /// <summary>
        /// Returns the caller's disable action when the jackpot-panel feature is present, and an
        /// empty placeholder action otherwise.
        /// </summary>
        public AbstractIntervalAction CreateStopSpinAnimation(FeaturesEventDto featuresEventDto, AbstractIntervalAction disableBottomPanelAction)
        {
            return featuresEventDto.IsFeatureAvailable(RapidChiliConstants.JackpotPanelAnimationFeatureId)
                    ? disableBottomPanelAction
                    : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// The null-conditional call covers a dispose that happens before any popup event has
        /// arrived.
        /// </summary>
        public void OnDispose()
        {
            _wonJackpotData?.Clear();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// The popup entries are read while the sequence is being built. For example, a list of two
        /// entries gives popup 1, popup 2, then the close step. A null or empty list gives an empty
        /// sequence with no close step.
        /// </summary>
        private AbstractIntervalAction CreateShowJackpotPopupAnimation()
        {
            IActionBuilder result = QuickSeriesActionBuilder.CreateActionBuilder();
            if (_wonJackpotData != null && _wonJackpotData.Count > 0)
            {
                // Captures the list reference as it is at build time, so the close step clears the
                // list that was shown even if a newer list has replaced _wonJackpotData by then.
                List<PersonalJackpotShowPopupEventInfo> shownJackpotData = _wonJackpotData;
                for (var i = 0; i < _wonJackpotData.Count; i++)
                {
                    result.Add(new ShowPopupAction(
                        "ReelsJackpotShowPopupEvent",
                        _slotEventDispatcher,
                        _wonJackpotData[i],
                        true));
                }

                // Runs after every popup step, closing all popups and emptying the shown list so
                // that a later build does not show the same jackpots again.
                result.Add(new FuncIntervalAction(() =>
                {
                    _eventBusService.PublishSimple(
                        "InternalSlot",
                        "PersonalJackpots.CloseAllPopups");
                    shownJackpotData.Clear();
                }, true));
            }

            return result.Build();
        }

        /// <summary>
        /// Takes the first ExternalGame trigger whose first value is an NreExternalGameInfo with a
        /// matching gameType.
        /// </summary>
        private static BonusGameData GetBonusGameData(SpinResponseEx response, int gameId, string gameType)
        {
            NreExternalGameInfo data = response.FeaturesTrigger
                            .ByWinType(FeaturesType.ExternalGame)
                            .Where(featureTrigger => featureTrigger.Values[0] is NreExternalGameInfo nreExternalGameInfo
                                                     && nreExternalGameInfo.gameType == gameType)
                            .Select(trigger => (NreExternalGameInfo)trigger.Values[0])
                            .FirstOrDefault();
            // When no trigger matches, the data still carries the requested type but an empty uid.
            // When one matches, its gameUid and its gameType are used, and that type equals
            // gameType because of the filter.
            return data == null
                ? new BonusGameData(string.Empty, gameId, gameType)
                : new BonusGameData(data.gameUid, gameId, data.gameType);
        }

        /// <summary>
        /// Returns an empty placeholder action when the feature is absent, so the ParallelInterval
        /// in CreateRapidIconAnimation always has two members.
        /// </summary>
        private static AbstractIntervalAction CreateJackpotPanelAnimation(FeaturesEventDto featuresEventDto)
        {
            return featuresEventDto.IsFeatureAvailable(RapidChiliConstants.JackpotPanelAnimationFeatureId)
                ? featuresEventDto.GetAnimationById(
                    RapidChiliConstants.JackpotPanelAnimationFeatureId,
                    "Anim Set")
                : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Keeps the list reference itself, so the clearing done in the popup close step and in
        /// OnDispose acts on this same list object.
        /// </summary>
        private void GetWonJackpotData(List<PersonalJackpotShowPopupEventInfo> data)
        {
            _wonJackpotData = data;
        }
    }
}
