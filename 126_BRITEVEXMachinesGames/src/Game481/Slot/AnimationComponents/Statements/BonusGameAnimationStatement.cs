/*
 * Builds the bonus game start sequence that every bonus path in this slot shares. It force-stops
 * the background sound, starts "BonusGameFeature" through the slot dispatcher, publishes the
 * close-all-popups event for personal jackpots, and finally runs the panel enable action it was
 * given. Callers append their own steps, such as the state machine resume, to the returned
 * builder.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Shared.Dev.Infrastructure.Common;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.Statements
{
    internal class BonusGameAnimationStatement : ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly AbstractIntervalAction _enableBottomPanelAction;

        public BonusGameAnimationStatement(IEventBusPublisher eventBusPublisher, ISlotEventDispatcher slotEventDispatcher, AbstractIntervalAction enableBottomPanelAction) {
            _eventBusPublisher = eventBusPublisher;
            _slotEventDispatcher = slotEventDispatcher;
            _enableBottomPanelAction = enableBottomPanelAction;
        }

        /// <summary>
        /// Steps run in series in the order added. A new builder is made per call, while the enable
        /// action instance is the same one passed to the constructor.
        /// </summary>
        public ICompositeActionBuilder Execute(FeaturesEventDto featuresEventDto) {
            ICompositeActionBuilder bonusGameActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);

            // Wrapping the publish in FuncIntervalAction delays it until the series reaches this
            // step, rather than publishing while the builder is being assembled.
            bonusGameActionBuilder.Add(new FuncIntervalAction(() => {
                _eventBusPublisher.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound);
            }));

            // Comes after the sound stop, so the background sound is told to stop before the bonus
            // feature is started.
            bonusGameActionBuilder.Add(new StartFeatureAction("BonusGameFeature", eventDispatcher: _slotEventDispatcher));

            bonusGameActionBuilder.Add(new FuncIntervalAction(() => {
                _eventBusPublisher.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }));

            // Last step of the sequence, so any resume appended by a caller runs after the bottom
            // panel is enabled.
            bonusGameActionBuilder.Add(_enableBottomPanelAction);

            return bonusGameActionBuilder;
        }
    }
}
