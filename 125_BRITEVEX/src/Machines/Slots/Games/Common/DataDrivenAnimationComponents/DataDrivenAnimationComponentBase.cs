namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    using System;

    using Core.Controllers.Infra.Events;

    using global::EventBus;

    using global::ReelsEngine;

    using global::ReelsEngine.BaseGame;
    using static global::ReelsEngine.BaseGame.ActionPlans;
    using global::ReelsEngine.BaseGame.StateMachine.States;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions;

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
    using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
    using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

    using Monosyne.Utils.IntervalActions;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using BRITEVEX.SlotEventDispatcher;

    /// <summary>
    /// Базовый функционал компоненты анимации от класса <see cref="DataDrivenSlotGame"/>
    /// </summary>
    public abstract class DataDrivenAnimationComponentBase : SlotComponentBase
    {
        #region Protected Fields

        /// <summary>
        ///  Шина событий слота
        /// </summary>
        protected readonly MachinesEventAggregator MachinesEventAggregator;

        /// <summary>
        /// Компонент создания анимации запуска/остановки барабанов
        /// </summary>
        protected readonly ReelsAnimationBuilderComponent ReelsAnimationBuilderComponent;

        /// <summary>
        /// Анимации слота, собранные в графе SceneGraph2
        /// </summary>
        protected readonly ArtEngineComponent ArtMainEngine;

        /// <summary>
        /// Событие старта барабанов
        /// </summary>
        protected ReelsStartAnimationDto ReelsStartAnimationDto;

        /// <summary>
        /// Событие остановки барабанов
        /// </summary>
        protected ReelsStopAnimationDto ReelsStopAnimationDto;

        /// <summary>
        /// Событие старта билд-методов фич
        /// </summary>
        protected FeaturesEventDto FeaturesEventDto;

        /// <summary>
        /// Задвижка кода для совместимости с фоновой музыкой
        /// </summary>
        protected bool IsUseBackgroundSoundComponent;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataDrivenAnimationComponentBase"/> class.
        /// </summary>
        /// <param name="machinesEventAggregator">
        /// The machines Event Aggregator.
        /// </param>
        /// <param name="reelsAnimationBuilderComponent">
        /// The reels animation builder component.
        /// </param>
        /// <param name="artMainEngine">
        /// ArtMainEngine node if animations of slot are built from SG graph
        /// </param>
        public DataDrivenAnimationComponentBase(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null)
        {
            this.MachinesEventAggregator = machinesEventAggregator;
            this.ReelsAnimationBuilderComponent = reelsAnimationBuilderComponent;
            this.ArtMainEngine = artMainEngine;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The handle event.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected override bool HandleEvent(IEvent e)
        {
            // Each of these events only caches its DTO for later builders and returns false, so
            // the event is not treated as handled here and can still reach other handlers.
            var reelsActionStopEvent = e as ReelsActionStopEvent;
            if (reelsActionStopEvent != null)
            {
                // The cached stop DTO is read later by BuildReelsStopAnimation; if no stop event
                // has arrived yet, the field is still null.
                this.ReelsStopAnimationDto = reelsActionStopEvent.ReelsStopAnimationDto;
                return false;
            }

            var reelsActionStartEvent = e as ReelsActionStartEvent;
            if (reelsActionStartEvent != null)
            {
                // GetWaitForStopAction iterates this DTO, so a start event must arrive before that
                // action is built or the loop dereferences null.
                this.ReelsStartAnimationDto = reelsActionStartEvent.ReelsStartAnimationDto;
                return false;
            }

            var featureEvent = e as FeatureBuilderEvent;
            if (featureEvent != null)
            {
                // GetClearLineAction and the bonus win-line builders read this DTO; they need a
                // FeatureBuilderEvent to have been handled first.
                this.FeaturesEventDto = featureEvent.FeaturesEventDto;
                return false;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// The on start.
        /// </summary>
        protected override void OnStart()
        {
            // Scatter animation hooks exist only for games whose animations come from the art
            // engine graph; without it there is nothing to build.
            if (this.ArtMainEngine != null)
            {
                this.StateMachine.Scatter.ParamedEntered += this.RunScatterOnParamedEntered;
            }
        }

        /// <summary>
        /// The on stop.
        /// </summary>
        protected override void OnStop()
        {
            // Unsubscribes under the same condition as OnStart so the handler list stays balanced
            // across start/stop cycles.
            if(this.ArtMainEngine != null)
            {
                this.StateMachine.Scatter.ParamedEntered -= this.RunScatterOnParamedEntered;
            }
        }

        /// <summary>
        /// The on initialize.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first because the StateMachine used below is only touched
            // after it.
            base.OnInitialize();

            if (this.ArtMainEngine != null)
            {
                // Subscriptions are tied to initialize/dispose, unlike the scatter hook which
                // follows start/stop; OnDispose removes exactly these four.
                this.StateMachine.BeginFreeSpins.ParamedEntered += this.RunAnimationsFS;
                this.StateMachine.BeginFreeSpins.ParamedExited += this.RunBeginFSParamExited;

                this.StateMachine.BeginMakeRequest.ParamedEntering += this.RunAnimationsRecoveryRequest;
                this.StateMachine.EndOfFreeSpins.Exited += this.RunAnimationsRecoveryExited;
            }
        }

        /// <summary>
        /// The on dispose.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.ArtMainEngine != null)
            {
                // Must mirror OnInitialize one-to-one; a missed removal leaves the state machine
                // calling into a disposed component.
                this.StateMachine.BeginFreeSpins.ParamedEntered -= this.RunAnimationsFS;
                this.StateMachine.BeginFreeSpins.ParamedExited -= this.RunBeginFSParamExited;

                this.StateMachine.BeginMakeRequest.ParamedEntering -= this.RunAnimationsRecoveryRequest;
                this.StateMachine.EndOfFreeSpins.Exited -= this.RunAnimationsRecoveryExited;
            }

            // Base disposal runs last so the state machine is still reachable while handlers are
            // removed.
            base.OnDispose();
        }

        private void RunScatterOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // The string is the animation key in the art engine graph and must match its entry
            // exactly; it names the state and event that trigger it.
            var action = this.ArtMainEngine.BuildAnimation("StateMachine.Scatter.ParamedEntered");
            // Started asynchronously so the state transition does not wait for the animation to
            // finish.
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        private void RunBeginFSParamExited(SpinResponseEx current, SpinResponseEx previous)
        {
            var action = this.ArtMainEngine.BuildAnimation("StateMachine.BeginFreeSpins.ParamedExited");
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        private void RunAnimationsRecoveryExited()
        {
            var action = this.ArtMainEngine.BuildAnimation("StateMachine.EndOfFreeSpins.Exited");
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        private void RunAnimationsRecoveryRequest(SpinResponseEx current, SpinResponseEx previous)
        {
            var action = this.ArtMainEngine.BuildAnimation("StateMachine.BeginMakeRequest.ParamedEntering");
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        private void RunAnimationsFS(SpinResponseEx current, SpinResponseEx previous)
        {
            var action = this.ArtMainEngine.BuildAnimation("StateMachine.BeginFreeSpins.ParamedEntered");
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        /// <summary>
        /// The get clear line action.
        /// </summary>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected AbstractIntervalAction GetClearLineAction()
        {
            // The parallel builder is given the feature DTO so the feature-conditional set below
            // can be checked against available features.
            var parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(this.FeaturesEventDto);

            // Added only when the "Win Lines" feature is available; the dispatch below is added
            // unconditionally.
            parallelBuilder.AddSetIfFeatureAvailable("Win Lines", "Clear win lines Set");

            // Clearing drawable lines runs in parallel with the feature set, so both happen at the
            // same time rather than one after the other.
            parallelBuilder.Add(
                new DispatchEventAction(
                    this.GameEnvironment.SlotEventDispatcher,
                    new SimpleEventWithId("ClearAllDrawableLinesEvent", null),
                    true));

            return parallelBuilder.Build();
        }

        /// <summary>
        /// The play start spin sound.
        /// </summary>
        /// <param name="soundModel">
        /// The sound model.
        /// </param>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected virtual AbstractIntervalAction PlayStartSpinSound(IReelSoundModel soundModel) =>
            this.IsUseBackgroundSoundComponent
                ? new EmptyIntervalAction(0)
                : Sounds.PlayLooping(soundModel.GetStartSpinSound());

        /// <summary>
        /// The stop start spin sound.
        /// </summary>
        /// <param name="soundModel">
        /// The sound model.
        /// </param>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected virtual AbstractIntervalAction StopStartSpinSound(IReelSoundModel soundModel) =>
            this.IsUseBackgroundSoundComponent
                ? new EmptyIntervalAction(0)
                : Sounds.FadeStop(soundModel.GetStartSpinSound());

        /// <summary>
        /// The get disable bottom panel action.
        /// </summary>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected AbstractIntervalAction GetDisableBottomPanelAction() =>
            new SeriesAction
                {
                    new FuncIntervalAction(
                        () =>
                            {
                                // The bottom panel is disabled before the cheat area;
                                // GetEnableBottomPanelAction undoes both in the same order.
                                this.MachinesEventAggregator.DisableBottomPanel.Raise();
                            },
                        true),
                    new FuncIntervalAction(
                        () =>
                            {
                                this.MachinesEventAggregator.DisableCheatArea.Raise();
                            },
                        true)
                };

        /// <summary>
        /// The get enable bottom panel action.
        /// </summary>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected AbstractIntervalAction GetEnableBottomPanelAction() =>
            new SeriesAction
                {
                    new FuncIntervalAction(
                        () =>
                            {
                                this.MachinesEventAggregator.EnableBottomPanel.Raise();
                            },
                        true),
                    new FuncIntervalAction(
                        () =>
                            {
                                this.MachinesEventAggregator.EnableChaetArea.Raise();
                            },
                        true)
                };

        /// <summary>
        /// Обновить баланс через DivingEvent для автоматической подмены Win и Balance в Spin() <see cref="SlotGameLogicExt.Spin"/>
        /// </summary>
        protected AbstractIntervalAction ManualUpdateBalanceAction(double totalWin, double balance) => new FuncIntervalAction(() =>
        {
            // Zero or negative amounts are not dispatched, so a zero win or balance leaves the
            // previously shown value untouched.
            if (totalWin > 0)
            {
                Parent.DispatchDivingEvent(new ManualWinAmountEvent(totalWin));
            }

            if (balance > 0)
            {
                Parent.DispatchDivingEvent(new ManualBalanceEvent(balance));
            }
        }, false);

        /// <summary>
        /// Get regular sound model, can be overridden in child classes.
        /// </summary>
        /// <returns>The <see cref="IReelSoundModel"/> object..</returns>
        protected virtual IReelSoundModel GetRegularSoundModel() =>
            this.GameEnvironment.SlotState.IsAutospins
                ? this.GameEnvironment.FreeSpinSoundModel
                : this.GameEnvironment.RegularSpinSoundModel;

        /// <summary>
        /// Проигрывает звук эмоциональным выигрышей (отложенно)
        /// </summary>
        /// <param name="winAmount">Величина выигрыша</param>
        protected virtual AbstractIntervalAction PushEmotionSound(double winAmount) => new FuncIntervalAction(() =>
        {
            // Null-conditional because a component without a parent simply skips the postponed
            // emotion sound instead of throwing.
            Parent?.DispatchDivingEvent(new PostponedEmotionSoundsEvent(winAmount));
        }, true);

        /// <summary>
        /// Was free spin interrupted in last spins
        /// </summary>
        /// <param name="currentResponse">Current response.</param>
        /// <param name="previousResponse">Previous response.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        protected bool FreeSpinWasNotInterrupted(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // True only when a previous response exists and either free spins were already running
            // (Count > 0) or they are just beginning now from a state with none. A null previous
            // response always gives false; currentResponse is only read when the previous count is
            // 0.
            return previousResponse != null
                   && ((previousResponse.FreeSpins.Count == 0 && currentResponse.FreeSpins.IsBegin)
                       || (previousResponse.FreeSpins.Count > 0));
        }

        /// <summary>
        /// Custom builder for any animations to run just before reels start after Spin button is pressed
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeReelsStart()
        {
            // Each hook falls back to a zero-length empty action when there is no art engine, so
            // callers can always place the result in a series.
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationBeforeReelsStart")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations and sounds to run together with reels start
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationDuringReelsStart")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run just before reels stop after server returned result
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationBeforeReelsStop")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run after reels stopped after server returned result and before win lines start
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationAfterReelsStop")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run just before win lines show
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationBeforeWinLines")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run before general win line appears
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            // Unlike its neighbours this hook never asks the art engine; subclasses must override
            // it to add anything.
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run during general win line appears
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationDuringGeneralWinLines")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run after general win line appears
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationAfterGeneralWinLines")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom builder for any animations to run after win lines ended
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("GetFeatureAnimationAfterWinLines")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Custom delay action on any spin run when no win lines appear
        /// </summary>
        protected virtual AbstractIntervalAction GetNoWinLinesDelayAction()
        {
            // Spins without win lines wait 1000 by default, in the units EmptyIntervalAction
            // takes.
            return new EmptyIntervalAction(1000);
        }
        /// <summary>
        /// Get disable bottom panel action builder.
        /// </summary>
        /// <param name="actions">Animations.</param>
        /// <returns>Composite animations.</returns>
        protected AbstractIntervalAction RunWithDisabledBottomPanel(params AbstractIntervalAction[] actions)
        {
            // Two extra slots: index 0 disables the panel, the last index re-enables it. For 3
            // actions the array has 5 entries, with the actions at 1..3.
            var resultActions = new AbstractIntervalAction[actions.Length + 2];
            resultActions[0] = this.GetDisableBottomPanelAction();

            // Actions keep their given order between the lock and the unlock; an empty argument
            // list still yields a disable immediately followed by enable.
            Array.Copy(actions, 0, resultActions, 1, actions.Length);

            resultActions[resultActions.Length - 1] = this.GetEnableBottomPanelAction();

            return new SeriesAction(resultActions);
        }

        /// <summary>
        /// The get wait for stop action.
        /// </summary>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected virtual AbstractIntervalAction GetWaitForStopAction()
        {
            var buider = ParallelActionBuilder.CreateActionBuilder();

            // Reel engines with a null start DTO or reported inactive are skipped, so only running
            // reels are awaited; all waits run in parallel and finish when the last reel stops.
            for (var i = 0; i < this.ReelsStartAnimationDto.EngineReelsStartAnimationDtos.Count; i++)
            {
                if (this.ReelsStartAnimationDto.EngineReelsStartAnimationDtos[i] == null
                    || !this.IsReelEngineActive(i))
                {
                    continue;
                }

                var reelEngine = this.ReelsStartAnimationDto.EngineReelsStartAnimationDtos[i].ReelEngine;

                buider.Add(Spin.WaitForSlotStop(reelEngine));
            }

            return buider.Build();
        }

        /// <summary>
        /// The is reel engine active.
        /// </summary>
        /// <param name="reelEngineIndex">
        /// The reel engine index.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected virtual bool IsReelEngineActive(int reelEngineIndex) => true;

        /// <summary>
        /// Blocks the bottom panel by feature.
        /// </summary>
        /// <returns>The bottom panel by feature.</returns>
        /// <param name="eventBusPublisher">Event bus publisher.</param>
        /// <param name="featureId">Feature id.</param>
        protected AbstractIntervalAction DisableBottomPanelByFeatureId(IEventBusPublisher eventBusPublisher, string featureId) => new ParallelInterval(
            new FuncIntervalAction(() =>
                                   {
                                       // Locks are keyed by featureId, so
                                       // EnableBottomPanelByFeatureId must be called with the same
                                       // id to release this feature's lock.
                                       eventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", featureId);
                                   },
                true),
            new FuncIntervalAction(() =>
            {
                eventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", featureId);
            },
                                   true));


        /// <summary>
        /// Unblocks the bottom panel by feature.
        /// </summary>
        /// <returns>The bottom panel by feature.</returns>
        /// <param name="eventBusPublisher">Event bus publisher.</param>
        /// <param name="featureId">Feature id.</param>
        protected AbstractIntervalAction EnableBottomPanelByFeatureId(IEventBusPublisher eventBusPublisher, string featureId, bool doActionOnEnd = true)
        {
            // doActionOnEnd controls when in the action the unlock events are published; it
            // defaults to true, the same as the lock actions use.
            return new ParallelInterval(
                new FuncIntervalAction(
                    () =>
                    {
                        eventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", featureId);
                    },
                    doActionOnEnd),
                new FuncIntervalAction(
                    () =>
                    {
                        eventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", featureId);
                    },
                    doActionOnEnd));
        }

        #endregion
    }
}
