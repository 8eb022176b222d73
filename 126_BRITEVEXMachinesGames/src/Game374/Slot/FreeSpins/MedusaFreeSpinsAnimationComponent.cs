/*
 * Drives the free-spins feature in which the symbol at reel column 2, row 1 can award one or all
 * three accumulated progress values. Slot-state events and entry to the stop state call
 * UpdateProgress, which adds the old values of the paying triggers into _featurePayment and then
 * stores the new state; the animation builders read those fields afterwards. When the stopped icon
 * is at or above FrozenMedusaIcon, the bottom panel is disabled before the reels stop. Before the
 * win lines, the chosen values fly to the bottom-panel win text, the win rises by their sum, and
 * the panel is enabled again.
 */
using System;
using Monosyne.Components;
using ContentSystem.Scenes;
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using FormulaBase;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game374.FreeSpins;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Common.FMineGame;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.SlotIcons;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game374.Slot.FreeSpins
{
    public class MedusaFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {

        public int FrozenMedusaIcon;
        /// <summary>
        /// Needs at least three entries: OnInitialize reads the first three, and ShowWarrior looks
        /// up the stopped icon in this array.
        /// </summary>
        public int[] IconSoundIndexes;
        public int HighestIcon;
        private readonly RewardCalculator _rewardCalculator;
        private int[] _payingTriggers;
        private ControlNode _splashBeforeFly;
        private ControlNode _splashAfterFly;
        private ControlNode _splashDuringFly;
        private ControlNode _captureFrame;
        private ControlNode _medusa;
        /// <summary>
        /// Current value of each of the three triggers, copied from the reward calculator's state
        /// in UpdateProgress.
        /// </summary>
        private readonly double[] _progress = new double[3];
        private readonly BitmapTextNode[] _texts = new BitmapTextNode[3];
        private readonly BitmapTextNode[] _fly_texts = new BitmapTextNode[3];
        private readonly ControlNode[] _flyObjects = new ControlNode[3];
        private readonly AbstractNode[] _pinCenters = new AbstractNode[3];
        private readonly ControlNode[] _textFields = new ControlNode[3];
        private readonly AbstractNode[] _iconSounds = new AbstractNode[3];
        private ControlNode _soundWin;
        private ControlNode _soundWinAll;
        private AbstractNode _flyTarget;
        private double _featurePayment;
        private double _freeSpinTotalPayment;
        private const int Size = 3;
        /// <summary>
        /// Maps progress index to text field: index 1 is shown in field 2 and index 2 in field 1.
        /// The permutation undoes itself, so DisplayProgress and GetDisplayProgressAction produce
        /// the same layout even though they apply it from opposite sides.
        /// </summary>
        private static readonly int[] DisplayIndexes = { 0, 2, 1 };
        /// <summary>
        /// The win amount last sent by UpdateWin; the fly sequence adds _featurePayment to it.
        /// </summary>
        private double _displayedWin;

        public MedusaFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _rewardCalculator = new RewardCalculator();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            GameEnvironment.SlotState.StopFreeSpins += OnStopFreeSpins;
            GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
            StateMachine.Stop.ParamedEntered += StopParamedEntered;

            // The calculator is initialised from the start-game response before any spin response
            // reaches UpdateProgress.
            _rewardCalculator.Init(StartGameResponse);

            _soundWin = GameEnvironment.RootScene.BfSearch<ControlNode>("sound_win");
            _soundWinAll = GameEnvironment.RootScene.BfSearch<ControlNode>("sound_win_all");

            _captureFrame = GameEnvironment.RootScene.BfSearch<ControlNode>("capture_frame");

            var holder = GameEnvironment.RootScene.BfSearch<ContainerNode>("medusa_holder");
            _splashBeforeFly = GameEnvironment.RootScene.BfSearch<ControlNode>("effect_1_render");
            _splashAfterFly = GameEnvironment.RootScene.BfSearch<ControlNode>("effect_2_render");
            _splashDuringFly = GameEnvironment.RootScene.BfSearch<ControlNode>("render_effect_3");
            for (var i = 0; i < Size; ++i)
            {
                // Sound nodes are found by the icon numbers in IconSoundIndexes, and fields, pins
                // and texts by the loop index 0 to 2.
                _iconSounds[i] = GameEnvironment.RootScene.BfSearch<AbstractNode>($"sound_icon_{IconSoundIndexes[i]}");
                _textFields[i] = GameEnvironment.RootScene.BfSearch<ControlNode>($"field_{i}");
                _pinCenters[i] = GameEnvironment.RootScene.BfSearch<AbstractNode>($"pin_field_{i}");

                // The search is scoped to slot_bg because the fly objects hold text nodes with the
                // same txt_win names.
                _texts[i] = GameEnvironment.RootScene.BfSearch<AbstractNode>("slot_bg").BfSearch<BitmapTextNode>($"txt_win_{i}");

                _flyObjects[i] = GameEnvironment.RootScene.BfSearch<ControlNode>($"fly_field_{i}");

                _fly_texts[i] = _flyObjects[i].BfSearch<BitmapTextNode>($"txt_win_{i}");
            }

            // The Medusa scene is loaded and added under medusa_holder, and its control node
            // drives ShowMedusa.
            var medusaScene = SceneFactory.CreateAndInitialize<ContainerNode>("slot/popups/medusaMagic/scene.object");
            holder.AddChild(medusaScene);
            _medusa = medusaScene.FindByControl();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The fly target is an anchor on the bottom panel's win text, which exists only once
            // the scenes have started.
            _flyTarget = Scenes.BottomPanelScene.BfSearch<BitmapTextNode>("WinValueTxt").CreateTextAnchor();

            // Each fly object is moved into a new container under the fly target's parent, so it
            // flies in the target's coordinate space. SetLocalFromWorldPosition relies on this.
            for (var i = 0; i < Size; i++)
            {
                ((ContainerNode)_flyObjects[i].Parent).RemoveChild(_flyObjects[i], ComponentRemoveMode.Dispose);
                var cloneContainer = new ContainerNode(_flyTarget.Game);
                cloneContainer.AddChild(_flyObjects[i]);
                ((ContainerNode)_flyTarget.Parent).AddChild(cloneContainer);
            }
        }


        #region Event Callbacks

        protected void OnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            _captureFrame.PostStateMachineEvent("default");
        }

        protected void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            UpdateProgress(spinResponseEx);
            DisplayProgress();

            // The capture frame stays in the static state for the whole feature and returns to
            // default in OnStopFreeSpins.
            _captureFrame.PostStateMachineEvent("static");

            // The current free-spins total is shown right away, so a resumed feature starts from
            // the correct amount.
            UpdateWin();
        }

        #endregion

        #region Animation

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            // The captured symbol is the one stopped at column 2, row 1, before the new spin.
            var lastIcon = GameEnvironment.ReelEngine.GetStopedIconIndex(columnId: 2, rowId: 1);
            var icon = (ContainerNode)GameEnvironment.IconModel.Icon(2, lastIcon);

            var anim = base.BuildStartSpinAnimation();

            // All these steps run in parallel with the base spin-start animation, so the fly
            // objects, sounds, Medusa and captured-icon animation are reset while the reels start.
            var actions = new List<AbstractIntervalAction>(7)
            {
                anim,
                WaitAllAction.Build("default", _flyObjects),
                new FuncIntervalAction(CapturedIconStopAnim),
                new WaitStateAction("default", () => _soundWin.StateMachine),
                new WaitStateAction("default", () => _soundWinAll.StateMachine),
                new WaitStateAction("default", () => _medusa.StateMachine)
            };

            // The extra wait is added only when the captured icon's first child has a state
            // machine whose default state has an enter action.
            var frozenMedusaStateMachine = icon.GetFirstChildsStateMachine();
            if (frozenMedusaStateMachine != null)
            {
                var waitForMedusa = icon.GetFirstChild<ControlNode>().StateMachine.FindStateById("default");
                if (waitForMedusa.EnterAction != null)
                {
                    actions.Add(new WaitStateAction("default", () => icon.GetFirstChildsStateMachine()));
                }
            }
            
            return new ParallelInterval(actions);
        }

        private AbstractIntervalAction ShowMedusa()
        {
            // Medusa is first returned to default, so that show plays from the start on every
            // trigger.
            return new SeriesAction(
                new WaitStateAction("default", () => _medusa.StateMachine),
                new WaitStateAction("show", () => _medusa.StateMachine));
        }

        private void CapturedIconStartAnim()
        {
            var lastReelEntity = GameEnvironment.ReelEngine.GetStopedEntity(columnId: 2, rowId: 1);
            GameEnvironment.ReelEngine.StartAnimation(lastReelEntity, "");
        }


        private void CapturedIconStopAnim()
        {
            var lastReelEntity = GameEnvironment.ReelEngine.GetStopedEntity(columnId: 2, rowId: 1);
            GameEnvironment.ReelEngine.StopAnimation(lastReelEntity, "");
        }

        private void PrepareForFly()
        {
            for (var i = 0; i < _flyObjects.Length; i++)
            {
                // Places each fly object at its pin's on-screen position and resets its particles
                // before it becomes visible.
                SetLocalFromWorldPosition(_flyObjects[i], _pinCenters[i]);
                _flyObjects[i].ResetParticles();
            }
        }

        public void SetLocalFromWorldPosition(ControlNode obj, AbstractNode worldPositionSource)
        {
            // The pin's world transform is recalculated first, because the position read on the
            // next line is only valid after that. The result is then mapped into the local space
            // of the fly target's parent.
            worldPositionSource.TransformModel.CalculateWorldParams((BaseTransformModel2D)worldPositionSource.Parent.TransformModel);
            obj.TransformModel.Position = ((BaseTransformModel2D)_flyTarget.Parent.TransformModel).InvertTransformVector(ref worldPositionSource.TransformModel.WorldTransform.Position);
        }

        private AbstractIntervalAction Fly(ControlNode[] flyObjects)
        {
            // Matches the DelayAction(667f) that runs in parallel with the flight in
            // GetFeatureAnimationBeforeWinLines.
            const float duration = 667f;
            var actions = new List<AbstractIntervalAction>();
            for (int i = 0; i < flyObjects.Length; i++)
            {
                actions.Add(flyObjects[i].GetMoveAction(_flyTarget, duration: duration));
            }
            return new ParallelInterval(actions);
        }

        private void UpdateWin()
        {
            // Recording the amount here lets the fly step add its payment to the value that is
            // already on screen.
            _displayedWin = _freeSpinTotalPayment;
            var winEvent = new ManualWinAmountEvent(_freeSpinTotalPayment);
            DispatchEventCommand dispatchEventCommand = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, winEvent);
            dispatchEventCommand.Execute();
        }

        private AbstractIntervalAction ShowWarrior(int lastIcon, ContainerNode icon)
        {
            // lastIcon must be one of IconSoundIndexes; otherwise IndexOf returns -1 and the array
            // access throws.
            var soundObject = (ControlNode)_iconSounds[Array.IndexOf(IconSoundIndexes, lastIcon)];
            // Starts the captured reel animation, plays the icon's sound, freezes the icon's child
            // and runs the capture frame animation, in that order.
            return new SeriesAction(
                new FuncIntervalAction(CapturedIconStartAnim),
                new WaitStateAction("default", () => soundObject.StateMachine),
                new ChangeStateAction("play", () => soundObject.StateMachine),
                new WaitStateAction("frozen", () => icon.GetFirstChild<ControlNode>().StateMachine),
                new WaitStateAction("anim", () => _captureFrame.StateMachine));
        }

        #endregion

        #region BuildAnimation

        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            // The check uses the response's view reels because the reels have not stopped yet. Any
            // icon at or above FrozenMedusaIcon disables the panel, and the before-win-lines
            // sequence enables it again.
            var visibleIconIndex = CurrentResponse.ViewReels[2][1];
            if (visibleIconIndex >= FrozenMedusaIcon)
            {
                return GetDisableBottomPanelAction();
            }
            return new EmptyIntervalAction();

        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var lastIcon = GameEnvironment.ReelEngine.GetStopedIconIndex(columnId: 2, rowId: 1);
            // Icons below FrozenMedusaIcon award nothing from the feature, so the win display is
            // only refreshed.
            if (lastIcon < FrozenMedusaIcon)
            {
                return new FuncIntervalAction(UpdateWin);
            }
            var icon = GameEnvironment.IconModel.Icon(2, lastIcon);

            // Selects the single field a warrior icon pays. For example, HighestIcon 12 and
            // lastIcon 10 give (12 - 10) % 3 = 2. For a non-Medusa icon this needs lastIcon no
            // greater than HighestIcon, because a negative remainder would be an invalid index.
            var indexForFly = (HighestIcon - lastIcon) % Size;

            // The FrozenMedusaIcon itself pays all three fields and uses the win-all sound; any
            // higher icon pays one field.
            var textFields = lastIcon == FrozenMedusaIcon ? _textFields : new []{ _textFields[indexForFly] };
            var flyObjects = lastIcon == FrozenMedusaIcon ? _flyObjects : new []{_flyObjects[indexForFly]};
            AbstractIntervalAction showIcon;
            ControlNode soundObject;
            if (lastIcon == FrozenMedusaIcon)
            {
                showIcon = ShowMedusa();
                soundObject = _soundWinAll;
            }
            else
            {
                showIcon = ShowWarrior(lastIcon, (ContainerNode)icon);
                soundObject = _soundWin;
            }

            // The idle text-field animation runs in parallel with the main series. The series
            // positions the fly objects, shows the icon, plays the sound, resets the splashes,
            // flies the values, raises the win, refreshes the progress texts, finalises the win
            // and enables the panel.
            return new ParallelInterval(
                // idle anim
                new SeriesAction(WaitAllAction.Build("static", textFields), WaitAllAction.Build("anim_0", textFields)),
                new SeriesAction(
                    // showing fly object
                    new FuncIntervalAction(PrepareForFly),
                    new DelayAction(500f),
                    showIcon,
                    new WaitStateAction("default", () => soundObject.StateMachine),
                    new ChangeStateAction("play", () => soundObject.StateMachine),
                    //play splash after the warrior state
                    new WaitStateAction("default", () => _splashDuringFly.StateMachine),
                    // play splash before fly
                    new WaitStateAction("default", () => _splashBeforeFly.StateMachine),
                    new ParallelInterval(
                        WaitAllAction.Build("anim_1", textFields),
                        new WaitStateAction("show", () => _splashBeforeFly.StateMachine),
                        new SeriesAction(
                            WaitAllAction.Build("anim_start", flyObjects),

                            // fly numbers
                            new ParallelInterval(
                                WaitAllAction.Build("anim_fly", flyObjects),
                                new WaitStateAction("show", () => _splashDuringFly.StateMachine),
                                Fly(flyObjects),
                                new DelayAction(667f)
                            ))),
                    // and sum
                    new DispatchEventAction(GameEnvironment.SlotEventDispatcher,
                        new ManualWinAmountEvent(_displayedWin + _featurePayment)),

                    // after fly
                    WaitAllAction.Build("default", flyObjects),
                    new WaitStateAction("default", () => _splashAfterFly.StateMachine),
                    GetDisplayProgressAction(),

                    // after fly progress show
                    new ParallelInterval(
                        WaitAllAction.Build("anim_2", textFields),
                        new WaitStateAction("show", () => _splashAfterFly.StateMachine)),

                    new FuncIntervalAction(UpdateWin),
                    GetEnableBottomPanelAction()
                )

            );
        }

        private void UpdateProgress(SpinResponseEx current)
        {
            _freeSpinTotalPayment = FreeSpinWinAmountCalculator.CalculateWithInitialAmount(current);
            _payingTriggers = _rewardCalculator.GetPayingTriggers(current);
            var newState = _rewardCalculator.GetCurrentState(current);
            _featurePayment = 0;
            // The old values must be added before the loop below overwrites them. For example,
            // _progress {5, 10, 20} with paying triggers {1} gives _featurePayment 10, and the new
            // state then replaces all three values.
            foreach (var paingTrigger in _payingTriggers)
            {
                _featurePayment += _progress[paingTrigger];
            }

            // The calculator's state must hold at least three values.
            for (int i = 0; i < Size; i++)
            {
                _progress[i] = newState[i];
            }
        }

        private void DisplayProgress()
        {
            for (var i = 0; i < Size; i++)
            {
                var displayIndex = DisplayIndexes[i];
                // Both the static text and its flying copy show the same value, so the flight
                // starts from the number that is on screen.
                _fly_texts[displayIndex].TextLineRenderer.Text = _progress[i].ToCommaSeparatedString();
                _texts[displayIndex].TextLineRenderer.Text = _progress[i].ToCommaSeparatedString();
            }
        }

        private AbstractIntervalAction GetDisplayProgressAction()
        {
            var actions = new AbstractIntervalAction[Size];
            for (var i = 0; i < Size; i++)
            {
                var index = i;
                // The text is captured when the action is built, not when it runs, so it shows the
                // progress as of the last UpdateProgress.
                var text = _progress[DisplayIndexes[i]].ToCommaSeparatedString();
                actions[i] = new SeriesAction(
                    new ChangeTextAction(text, () => _fly_texts[index]),
                    new ChangeTextAction(text, () => _texts[index]));
            }
            return new SeriesAction(actions);
        }

        #endregion

        #region Event Callbacks

        private void StopParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Runs on entering the stop state, which refreshes the progress and payments from the
            // current response.
            UpdateProgress(current);
        }
        
        #endregion

    }
}
