/*
 * Binds chips-service data to on-screen controls of a slot machine. At start it picks the settings
 * entry whose MachineId equals GameId, or else the first entry with MachineId zero or below, and
 * builds one control per listed config through ChipsControlFactory. Each control gets an init
 * animation, played at once or on configured event-bus events. It also gets an update animation,
 * played on every DataUpdated or on configured events. Controls and subscriptions go into one list
 * that OnStop disposes, and every animation plays in a temporary channel of the animation player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using JetBrains.Annotations;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using SF.Common.Controllers.CreationFlow;
using SF.Common.Utils;
using SF.Common.View.Communication;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Chips.Api.Service;
// using BRITEVEX.Core.Controllers; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls;
using BRITEVEX.Machines.Slots.Components.Utils.EventBus;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using SM.SlotHelpers.Controllers;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent
{
    public class ChipsBindingComponent : SlotComponentBase
    {
        /// <summary>
        /// Holds every created control and every event-bus subscription, so each lives until OnStop
        /// disposes the whole list.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private readonly IEventBusService _eventBusService;

        private readonly IChipsService _chipsService;

        private readonly IObservableViewContext _observableViewContext;
        private readonly IChannelControllable _animationPlayer;

        /// <summary>
        /// OnStart reads this array, so by then it must hold an entry matching GameId or one with
        /// MachineId zero or below.
        /// </summary>
        [UsedImplicitly]
        public ChipsSlotSettings[] Configs;

        public ChipsBindingComponent(
            IEventBusService eventBusService,
            IChipsService chipsService,
            AnimationPlayerComponent animationPlayerComponent,
            IObservableViewContext observableViewContext)
        {
            _eventBusService = eventBusService;
            _chipsService = chipsService;
            _observableViewContext = observableViewContext;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnStart()
        {
            base.OnStart();

            var chipsControlFactory = new ChipsControlFactory(Scenes, _observableViewContext, _chipsService);

            // An exact GameId match wins over the fallback. First throws InvalidOperationException
            // when no entry has MachineId zero or below, which stops OnStart.
            var slotSettings = Configs.FirstOrDefault(s => s.MachineId == GameId);
            if (slotSettings == null)
            {
                slotSettings = Configs.First(s => s.MachineId <= 0);
            }

            slotSettings.Settings.Each(
                    config =>
                    {
                        CreateChipsControl(chipsControlFactory, config);
                    }
                );
        }

        protected override void OnStop()
        {
            _disposables.DisposeAll();
            base.OnStop();
        }

        private void CreateChipsControl(ChipsControlFactory chipsControlFactory, ChipsControlConfig config)
        {
            // The control reads MachineId when it loads its start data, so the GameId is stamped
            // in before building. This writes into the entry held in Configs, including a fallback
            // entry.
            config.ChipsSettings.MachineId = GameId;

            var chipsControl = chipsControlFactory.Create(config);

            HandleInitAnimation(config, chipsControl);
            HandleUpdateAnimation(config, chipsControl);

            _disposables.Add(chipsControl);
        }

        private void HandleInitAnimation(ChipsControlConfig config, IChipsControl control)
        {
            // Any non-null list, even an empty one, replaces the immediate init animation. With an
            // empty list the init animation is never requested, and since the node is only fetched
            // there, update animations stay empty as well.
            if (config.EventsInitControl != null)
            {
                config.EventsInitControl.Each(
                    eventConfig =>
                    {
                        _disposables.Add(CreateInitSubscription(eventConfig, control));
                    }
                );
                return;
            }

            // Starts the data load and init animation right away. The returned task is not
            // awaited, so OnStart does not wait for the chips service.
            PlayInitAnimation(control);
        }

        private void HandleUpdateAnimation(ChipsControlConfig config, IChipsControl control)
        {
            // Immediate updates take precedence and the event lists are ignored. Every
            // DataUpdated, including the one raised by the start-data load, plays an update
            // animation.
            if (config.UpdateImmediately)
            {
                control.DataUpdated += ctrl => { PlayUpdateAnimation(ctrl, config.Duration); };
                return;
            }

            // With neither option set, the control still stores data but no update animation is
            // ever played.
            if (config.EventsUpdateControl != null)
            {
                config.EventsUpdateControl.Each(
                    eventConfig =>
                    {
                        _disposables.Add(CreateUpdateSubscription(eventConfig, config.Duration, control));
                    }
                );
            }
        }

        /// <summary>
        /// Every listed event plays an update animation for the same control. The caller stores the
        /// returned subscription for disposal in OnStop.
        /// </summary>
        private IDisposable CreateUpdateSubscription(EventBusEvent config, int duration, IChipsControl control)
        {
            return EventBusUtil.CreateSubscription(_eventBusService, config.Type, config.Topic, config.Event,
                () => PlayUpdateAnimation(control, duration));
        }

        private IDisposable CreateInitSubscription(EventBusEvent config, IChipsControl control)
        {
            return EventBusUtil.CreateSubscription(_eventBusService, config.Type, config.Topic, config.Event,
                () => PlayInitAnimation(control));
        }

        /// <summary>
        /// Loads the start data before building the animation. IsAlive is checked after the await
        /// because the component may have stopped while the load was pending.
        /// </summary>
        private async Task PlayInitAnimation(IChipsControl control)
        {
            var animation = await control.GetInitAnimation();
            if (this.IsAlive())
            {
                _animationPlayer.PlayInTemporaryChannel(animation);
            }
        }

        private void PlayUpdateAnimation(IChipsControl control, int duration)
        {
            // GetUpdateAnimation returns an empty action when there is no node or no new data, so
            // this call may play nothing.
            _animationPlayer.PlayInTemporaryChannel(control.GetUpdateAnimation(duration));
        }
    }
}
