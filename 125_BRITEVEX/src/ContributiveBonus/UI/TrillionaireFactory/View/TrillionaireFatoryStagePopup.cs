/*
 * Shows a stage-up popup that animates a level counter from the current level to the updated one,
 * then counts up a reward. SetData clears the reward text, writes the plural-aware next-reward
 * caption and the starting counter values, and queues three groups of actions in one animation
 * channel: the intro, one step per level gained, and the reward count. OnShow plays that channel
 * and awaits its end. Only after it ends is the back button honoured. The collect button plays its
 * "win" state and then closes the popup. SetData must run before OnShow, so that the channel
 * already holds its actions when it starts.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.TextValueFormatter.Resolvers;
using System;
using System.Threading;
using XLog;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    [SceneResource("ContributiveBonus/TrillionaireFactory/Popup_0/scene_stage.object", true, SceneConstructor = ScreenConstructor.Disposable, SceneVersion = Monosyne.Content.Scenes.SceneVersion.SceneFormat_2)]
    public class TrillionaireFatoryStagePopup : PopupV3<Unit>, IAnimationPlayerLogger
    {
        /// <summary>
        /// The logger is named after TrillionaireFactoryMiniGame, so entries from this popup appear
        /// under that name.
        /// </summary>
        private static readonly Logger ErrorLogger = LogManager.Default.GetLogger(nameof(TrillionaireFactoryMiniGame));
        /// <summary>
        /// Every AddInChannel, PlayChannel and WaitForChannelFinished call uses this one name, and
        /// that shared name is what chains all the queued groups into a single sequence.
        /// </summary>
        private const string StagePopupChannel = "TrillionaireStagePopup";
        public ControlNode _popup_stage;
        public ControlNode _splash_coins;
        public RasterizerNode _clipNode;
        public ControlNode _meterElectricity_end;
        public ControlNode _meterElectricity_start;
        public ControlNode _timer;
        public ButtonNode _btn_collect;
        public BitmapTextNode _txt_reward_counter;
        public LinearLayoutGroupNode _layout_FP;
        public ControlNode _lightning;
        public ParticleNode _prtkl;
        public ControlNode _stage_counter;
        public BitmapTextNode _txt_withCounter;
        public BitmapTextNode _txt_withCounter_coins_few;
        public BitmapTextNode _txt_withCounter_coins_many;
        public BitmapTextNode _txt_withCounter_coins_other;
        public BitmapTextNode _txt_withCounter_coins_zero;
        public BitmapTextNode _txt_withCounter_coins_two;
        public BitmapTextNode _txt_withCounter_coins_one;
        public ContainerNode _counter_start;
        public ContainerNode _counter_end;
        public BitmapTextNode _counter_starttxt_counter;
        public BitmapTextNode _counter_endtxt_counter;
        private readonly IPluralTextResolver _textResolver;
        private readonly BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer _animationPlayer;
        /// <summary>
        /// Stays false until the channel finishes. It blocks OnBackButton but not the collect
        /// button.
        /// </summary>
        private bool _isCountTransitionFinished;

        public TrillionaireFatoryStagePopup(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(node, contentManager)
        {
            // The player is driven by this node's frame pulse and reports through this class's Log
            // and LogChannel methods.
            _animationPlayer = new BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer(node.GetFramePulse(), 1, this);
            // _btn_collect and _layout_FP are read right after base construction, so their lookups
            // in InitializeComponents must already have run by then.
            _btn_collect.Clicked += ClosePopup;
            // The id pattern "txt_withCounter_coins_{0}" matches the six plural-variant text nodes
            // under _layout_FP that InitializeComponents resolves.
            this._textResolver = textResolver.InitFromArt(_layout_FP, "txt_withCounter_coins_{0}");
        }

        /// <summary>
        /// Because this is async void, the caller returns as soon as the channel starts. The flag
        /// is set later, once every queued action has completed.
        /// </summary>
        public override async void OnShow()
        {
            base.OnShow();

            _animationPlayer.PlayChannel(StagePopupChannel);
            await _animationPlayer.WaitForChannelFinished(StagePopupChannel, CancellationToken.None);
            _isCountTransitionFinished = true;
        }

        public void SetData(JackpotStageDataModel jackpotStageData)
        {
            // The reward text starts empty because the reward animation counts it up from 0.
            _txt_reward_counter.ChangeText(string.Empty);
            // Resolve picks a caption pattern suited to the reward amount, and string.Format puts
            // the amount into that pattern's {0} slot.
            _txt_withCounter.TextRenderer.Text = string.Format(_textResolver.Resolve(jackpotStageData.UpdatedData.NextStageReward), jackpotStageData.UpdatedData.NextStageReward.ToString());

            _counter_starttxt_counter.ChangeText(jackpotStageData.CurrentData.Level);
            // The end counter shows the level after the current one. For example, current level 3
            // shows 3 and 4.
            _counter_endtxt_counter.ChangeText(jackpotStageData.CurrentData.Level + 1);
            BuildStageAnimationFlow(jackpotStageData.CurrentData.Level, jackpotStageData.UpdatedData.Level, jackpotStageData.StageReward);
        }

        /// <summary>
        /// Writes at Info level, whatever the caller's intent.
        /// </summary>
        public void Log(string logText)
        {
            ErrorLogger.Log(LogLevel.Info, logText);
        }

        public void LogChannel(string logText, string channelId)
        {
            // The channel id is dropped, and only the text is logged.
            Log(logText);
        }

        protected override void OnBackButton()
        {
            // A back press during the animation is ignored. Once the channel has finished, the
            // normal close path runs.
            if (_isCountTransitionFinished)
            {
                base.OnBackButton();
            }
        }

        private void BuildStageAnimationFlow(int startNumber, int finishNumber, double stageReward)
        {
            // The intro shows the popup while waiting for the timer's "play" state, then waits for
            // the start meter's "show_meter" state and resets the meter to "default".
            var trySeriesAction = new SeriesAction(
                new ParallelInterval(
                    new ChangeStateAction("show", () => _popup_stage.StateMachine),
                    new WaitStateAction("play", new StateMachineSource(() => _timer.StateMachine))
                ),
                new WaitStateAction("show_meter", new StateMachineSource(() => _meterElectricity_start.StateMachine)),
                new ChangeStateAction("default", () => _meterElectricity_start.StateMachine)
            );
            _animationPlayer.AddInChannel(StagePopupChannel, trySeriesAction);

            // The counter steps are queued after the intro and before the reward. Because all of
            // them share one channel, this call order is the order in which they play.
            BuildStageCounterAnimation(startNumber, finishNumber);
            BuildStageRewardAnimation(stageReward);
        }

        private void BuildStageCounterAnimation(int startNumber, int finishNumber)
        {
            // The loop reuses the parameter as its counter and runs from the level after the start
            // up to finishNumber inclusive. If finishNumber is at or below startNumber, no steps
            // are queued and the end meter is never shown.
            for (startNumber = startNumber + 1; startNumber <= finishNumber; startNumber++)
            {
                AbstractIntervalAction firstActionInSeries = new WaitStateAction("transition", new StateMachineSource(() => _stage_counter.StateMachine));
                // The texts and the last-step test are computed while the loop runs, and the
                // lambdas capture only fields, so each step keeps its own numbers. From level 3 to
                // 5 the steps show "4"/"5" and replay the start meter, then show "5"/"6" and light
                // the end meter.
                var jumpParallelInterval = new ParallelInterval(
                    new ChangeStateAction("default", () => _stage_counter.StateMachine),
                    new ChangeTextAction(startNumber.ToString(), () => _counter_starttxt_counter),
                    new ChangeTextAction((startNumber + 1).ToString(), () => _counter_endtxt_counter),
                    startNumber != finishNumber
                        ? new SeriesAction(
                            new WaitStateAction("show_meter", new StateMachineSource(() => _meterElectricity_start.StateMachine)),
                            new ChangeStateAction("default", () => _meterElectricity_start.StateMachine)
                        )
                    : (AbstractIntervalAction)new ChangeStateAction("show_meter", () => _meterElectricity_end.StateMachine)
                );
                var seriesAction = new SeriesAction(firstActionInSeries, jumpParallelInterval);
                _animationPlayer.AddInChannel(StagePopupChannel, seriesAction);
            }
        }

        private void BuildStageRewardAnimation(double stageReward)
        {
            // The reward group sets the popup to "static", counts the reward text up from 0 to
            // stageReward over 1500, shows the coin splash, and then waits for the popup's
            // "finish" state.
            var winAction = new SeriesAction(
              new ChangeStateAction("static", () => _popup_stage.StateMachine),
              new AnimateTextProgressAction(_txt_reward_counter, 0, stageReward, 1500, null, true, false, true),
              new ChangeStateAction("show", () => _splash_coins.StateMachine),
              new WaitStateAction("finish", new StateMachineSource(() => _popup_stage.StateMachine))
            );
            _animationPlayer.AddInChannel(StagePopupChannel, winAction);
        }

        /// <summary>
        /// This calls the base back handler directly, so collecting works even before
        /// _isCountTransitionFinished is set. The close waits until the button's "win" state has
        /// been reached.
        /// </summary>
        private async void ClosePopup()
        {
            await _btn_collect.PostStateMachineEventAsync("win");
            base.OnBackButton();
        }

        /// <summary>
        /// This method and those below each post one fixed event name to one node, for driving the
        /// scene by hand.
        /// </summary>
        public void Popup_stage_Default()
        {
            _popup_stage.PostStateMachineEvent("default");
        }

        public void Popup_stage_Show()
        {
            _popup_stage.PostStateMachineEvent("show");
        }

        public void Popup_stage_Static()
        {
            _popup_stage.PostStateMachineEvent("static");
        }

        public void Popup_stage_Finish()
        {
            _popup_stage.PostStateMachineEvent("finish");
        }

        public void Stage_counter_Default()
        {
            _stage_counter.PostStateMachineEvent("default");
        }

        public void Stage_counter_Transition()
        {
            _stage_counter.PostStateMachineEvent("transition");
        }

        public void MeterElectricity_end_Default()
        {
            _meterElectricity_end.PostStateMachineEvent("default");
        }

        public void MeterElectricity_end_ShowMeter()
        {
            _meterElectricity_end.PostStateMachineEvent("show_meter");
        }

        public void MeterElectricity_start_Default()
        {
            _meterElectricity_start.PostStateMachineEvent("default");
        }

        public void MeterElectricity_start_ShowMeter()
        {
            _meterElectricity_start.PostStateMachineEvent("show_meter");
        }

        public void Timer_Default()
        {
            _timer.PostStateMachineEvent("default");
        }

        public void Timer_Play()
        {
            _timer.PostStateMachineEvent("play");
        }

        public void Btn_collect_Up()
        {
            _btn_collect.PostStateMachineEvent("up");
        }

        public void Btn_collect_Win()
        {
            _btn_collect.PostStateMachineEvent("win");
        }

        public void Lightning_Default()
        {
            _lightning.PostStateMachineEvent("default");
        }

        public void Lightning_Play()
        {
            _lightning.PostStateMachineEvent("play");
        }

        public void Splash_coins_Default()
        {
            _splash_coins.PostStateMachineEvent("default");
        }

        public void Splash_coins_Show()
        {
            _splash_coins.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Each lookup is scoped to its parent. stage_counter sits under clipNode, and both counter
        /// containers hold a node with the same id "txt_counter", so they are told apart only by
        /// their container.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup_stage = _sceneObject.FindById<ControlNode>("popup_stage");
            _splash_coins = _sceneObject.FindById<ControlNode>("splash_coins");
            _clipNode = _popup_stage.FindById<RasterizerNode>("clipNode");
            _meterElectricity_end = _popup_stage.FindById<ControlNode>("meterElectricity_end");
            _meterElectricity_start = _popup_stage.FindById<ControlNode>("meterElectricity_start");
            _timer = _popup_stage.FindById<ControlNode>("timer");
            _btn_collect = _popup_stage.FindById<ButtonNode>("btn_collect");
            _txt_reward_counter = _popup_stage.FindById<BitmapTextNode>("txt_reward_counter");
            _layout_FP = _popup_stage.FindById<LinearLayoutGroupNode>("layout_FP");
            _lightning = _popup_stage.FindById<ControlNode>("lightning");
            _prtkl = _popup_stage.FindById<ParticleNode>("prtkl");
            _stage_counter = _clipNode.FindById<ControlNode>("stage_counter");
            _txt_withCounter = _layout_FP.FindById<BitmapTextNode>("txt_withCounter");
            _txt_withCounter_coins_few = _layout_FP.FindById<BitmapTextNode>("txt_withCounter_coins_few");
            _txt_withCounter_coins_many = _layout_FP.FindById<BitmapTextNode>("txt_withCounter_coins_many");
            _txt_withCounter_coins_other = _layout_FP.FindById<BitmapTextNode>("txt_withCounter_coins_other");
            _txt_withCounter_coins_zero = _layout_FP.FindById<BitmapTextNode>("txt_withCounter_coins_zero");
            _txt_withCounter_coins_two = _layout_FP.FindById<BitmapTextNode>("txt_withCounter_coins_two");
            _txt_withCounter_coins_one = _layout_FP.FindById<BitmapTextNode>("txt_withCounter_coins_one");
            _counter_start = _stage_counter.FindById<ContainerNode>("counter_start");
            _counter_end = _stage_counter.FindById<ContainerNode>("counter_end");
            _counter_starttxt_counter = _counter_start.FindById<BitmapTextNode>("txt_counter");
            _counter_endtxt_counter = _counter_end.FindById<BitmapTextNode>("txt_counter");
            base.InitializeComponents();
        }
    }
}
