/*
 * Displays one reel of five item slots whose images come from a reel engine, and plays its spin,
 * stop and win animations through the scene's state machines. InitializeView loads the items and
 * icons and fills every slot. Start posts the loop animation, and each "showItem_N" event refills
 * slot N with the engine's next item. SetResult only stores the outcome; the next
 * "finishedLoopAnim" event applies it, and once the engine reports the stop items the end
 * animation runs, whose "finishedEndAnim" event raises ReelFinished.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AnimationBuilder;
using BRITEVEX.Animation.Constructors.Context.AnimationGroup;
using SF.Common.View.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.View;
using BRITEVEX.FeatureMachineCommon.Reel.View;
using BRITEVEX.SceneUtil;
using BRITEVEX.TrophyMachine.Game.View;
using Monosyne.Content;
using BRITEVEX.Media;
using BRITEVEX.Animation.AnimationState;
using Monosyne.Scene.Ext;
using Monosyne.Sprite.Model;
using XLog;
using Monosyne.Events;
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace BRITEVEX.TrophyMachine.Reel.View
{
    [SceneResource("TrophyMachine/MainScreen/sceneReel.object")]
    public class TrophyMachineReelView : MachineAnimationPopupViewBase, ITrophyMachineReelView
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TrophyMachineReelView");

        /// <summary>
        /// Each view creates its own engine. The engine supplies the item name for each slot
        /// refresh through NextItem and, through IsReachStopItems, decides when the end animation
        /// is posted.
        /// </summary>
        private readonly IMachineReelEngine _reelEngine;
        /// <summary>
        /// One model per slot, in item_0 to item_4 order. Index N here is both the slot that
        /// "showItem_N" refreshes and the slot that Animate addresses as "item_N".
        /// </summary>
        private readonly ReelHolderImageNameModel[] _holders;
        /// <summary>
        /// Icon sheets by item name, merged from every SetupReel call and cleared on deinitialize.
        /// A name with no entry logs an error and leaves its slot with a null sheet.
        /// </summary>
        private readonly Dictionary<string, SpriteFrameSheet> _icons;

        private const float StopTimeScale = 0;
        private const float PlayTimeScale = 1.0f;
        private const string ItemId = "item_{0}";
        private const string DefaultState = "default";

        /// <summary>
        /// A result is pending when _finalReelItems is non-null and _stopPosition is not -1, which
        /// means SetResult was called and the next loop round should apply it. FinishedLoopRound
        /// resets both after use.
        /// </summary>
        private IEnumerable<string> _finalReelItems;

        /// <summary>
        /// Set by SetResult, and cleared once it has switched the loop to the fast variant.
        /// </summary>
        private bool _withAnticipation;
        private int _stopPosition = -1;
        private int _loopItemsCountBeforeStop = -1;
        private int _reelIndex;

        /// <summary>
        /// Chooses between the "wild" and "wildNoSound" states when a wild slot is animated; the
        /// constructor sets it to true.
        /// </summary>
        public bool PlayWildWithSound { get; set; }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check. The result presenter
        /// subscribes to learn when this reel has stopped.
        /// </summary>
        public event Action<TrophyMachineReelView> ReelFinished = (a) => { };

        /// <summary>
        /// These nodes are assigned in InitializeComponents from the ids "SpinContainer", "item_0"
        /// to "item_4", and each item's "Placeholder".
        /// </summary>
        public ControlNode _spinContainer;
        public ControlNode _item_0;
        public ControlNode _item_1;
        public ControlNode _item_2;
        public ControlNode _item_3;
        public ControlNode _item_4;
        public ContainerNode _item_0Placeholder;
        public ContainerNode _item_1Placeholder;
        public ContainerNode _item_2Placeholder;
        public ContainerNode _item_3Placeholder;
        public ContainerNode _item_4Placeholder;

        public TrophyMachineReelView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _reelEngine = new MachineReelEngine();
            // Each holder captures its placeholder field as it stands when this constructor body
            // runs; InitializeComponents is where those fields are assigned.
            _holders = new []
            {
                new ReelHolderImageNameModel(_item_0Placeholder),
                new ReelHolderImageNameModel(_item_1Placeholder),
                new ReelHolderImageNameModel(_item_2Placeholder),
                new ReelHolderImageNameModel(_item_3Placeholder),
                new ReelHolderImageNameModel(_item_4Placeholder),
            };
            _icons = new Dictionary<string, SpriteFrameSheet>();
            PlayWildWithSound = true;
        }

        public void InitializeView(IEnumerable<string> reelItems, Dictionary<string, SpriteFrameSheet> icons, int reelIndex)
        {
            _reelIndex = reelIndex;
            _reelEngine.Initialize(reelItems, _holders.Length, 3);
            
            SetupReel(icons);
            // Slots are filled before the event filters are added. Each slot takes one NextItem in
            // order from 0 to 4.
            InitReel();
            InitEvents();
        }

        /// <summary>
        /// Nothing moves here. The values are kept until the next "finishedLoopAnim" event, while
        /// the new icons are merged at once so the result items can find their sheets.
        /// </summary>
        public void SetResult(IEnumerable<string> finalReelItems, Dictionary<string, SpriteFrameSheet> finalIcons, int stopPosition, int loopItemsCountBeforeStop, bool withAnticipation)
        {
            Log.Info($"TrophyMachine reel {_reelIndex} SetResult.");

            _finalReelItems = finalReelItems;
            _stopPosition = stopPosition;
            _loopItemsCountBeforeStop = loopItemsCountBeforeStop;
            _withAnticipation = withAnticipation;
            SetupReel(finalIcons);
        }

        public void Start()
        {
            Log.Info($"TrophyMachine reel {_reelIndex} started with loop.");

            _reelEngine.Start();
            SpinContainer_LoopSpinAnimation();
        }

        public void Stop()
        {
            _reelEngine.Stop();
        }

        /// <summary>
        /// Uses the slot the win line maps to. A line this reel has no table entry for maps to slot
        /// 0, so slot 0's IsWild is returned.
        /// </summary>
        public bool HasWildIcon(WinLineIconTextModel model)
        {
            var reelIndex = WinLineToReelId(model.WinLineId);
            return _holders[reelIndex].IsWild;
        }

        public Task Animate(WinLineIconTextModel model, CancellationToken token)
        {
            var builder = CreateSeriesAnimationBuilder();
            var reelId = WinLineToReelId(model.WinLineId);
            if (reelId > 0)
            {
                var winObject = string.Format(ItemId, reelId);
                builder.State.ChangeState(winObject, DefaultState, false);
                if (_holders[reelId].IsWild)
                {
                    var winState = PlayWildWithSound ? "wild" : "wildNoSound";
                    builder.State.WaitState(winObject, winState);
                }
                else
                {
                    builder.State.WaitState(winObject, "win");
                }
            }

            return PlayAnimation(builder.Build(), token);
        }

        public void PauseAnimation()
        {
            // A time scale of 0 freezes the spin container's frame pulse; ResumeAnimation sets it
            // back to 1.
            _spinContainer.FramePulse.TimeScale = StopTimeScale;
        }

        public void ResumeAnimation()
        {
            _spinContainer.FramePulse.TimeScale = PlayTimeScale;
        }

        protected override void OnDeinitialize()
        {
            if (_icons != null)
            {
                _icons.Clear();
            }
            
            base.OnDeinitialize();
        }

        /// <summary>
        /// Adds or overwrites entries by key, and keeps names added by earlier calls.
        /// </summary>
        private void SetupReel(Dictionary<string, SpriteFrameSheet> images)
        {
            foreach (var image in images)
            {
                _icons[image.Key] = image.Value;
            }
        }

        private void InitReel()
        {
            foreach (var holderModel in _holders)
            {
                UpdateHolder(holderModel);
            }
        }

        private void InitEvents()
        {
            // Each of these events refreshes one slot with the engine's next item, so the order in
            // which the animation raises them decides which slot gets which item.
            _spinContainer.EventFilters.Add(new EventFilterByEventName("showItem_0", () => { UpdateHolder(_holders[0]); }));
            _spinContainer.EventFilters.Add(new EventFilterByEventName("showItem_1", () => { UpdateHolder(_holders[1]); }));
            _spinContainer.EventFilters.Add(new EventFilterByEventName("showItem_2", () => { UpdateHolder(_holders[2]); }));
            _spinContainer.EventFilters.Add(new EventFilterByEventName("showItem_3", () => { UpdateHolder(_holders[3]); }));
            _spinContainer.EventFilters.Add(new EventFilterByEventName("showItem_4", () => { UpdateHolder(_holders[4]); }));

            _spinContainer.EventFilters.Add(new EventFilterByEventName("finishedLoopAnim", FinishedLoopRound));
            _spinContainer.EventFilters.Add(new EventFilterByEventName("finishedEndAnim", FinishedEndAnim));
        }

        /// <summary>
        /// Runs at the end of every loop round. A pending result is passed to the engine once and
        /// then cleared, so later rounds do not apply it again; with anticipation, the loop also
        /// switches to the fast variant. The engine is asked on every round whether the stop items
        /// are reached, and the end animation is posted only when they are.
        /// </summary>
        private void FinishedLoopRound()
        {
            if (_finalReelItems != null && _stopPosition != -1)
            {
                Log.Info($"TrophyMachine reel {_reelIndex} triggered result.");

                _reelEngine.SetResult(_finalReelItems, _stopPosition, _loopItemsCountBeforeStop);

                _finalReelItems = null;
                _stopPosition = -1;

                if (_withAnticipation)
                {
                    SpinContainer_LoopSpinAnimationFast();
                    _withAnticipation = false;
                }
            }

            if (_reelEngine.IsReachStopItems())
            {
                Log.Info($"TrophyMachine reel {_reelIndex} switched to End Animation.");

                SpinContainer_EndSpinAnimation();
            }
        }

        /// <summary>
        /// Tells subscribers, such as the result presenter, that this reel's stop sequence is over,
        /// and passes this view so they can find its index.
        /// </summary>
        private void FinishedEndAnim()
        {
            Log.Info($"TrophyMachine reel {_reelIndex} finished.");

            ReelFinished(this);
        }

        private void UpdateHolder(ReelHolderImageNameModel item)
        {
            AddSpriteToHolder(item);
        }

        private void AddSpriteToHolder(ReelHolderImageNameModel holderModel)
        {
            var imageName = _reelEngine.NextItem();

            var placeHolder = holderModel.PlaceHolder;
            holderModel.ImageName = imageName;

            SpriteFrameSheetReferenceNode sop;
            // The first child is reused when it is already a sprite sheet reference node.
            // Otherwise a new node is added, which happens on every refresh for as long as the
            // first child is of another type.
            if (placeHolder.Children.Count > 0 && placeHolder.Children[0] is SpriteFrameSheetReferenceNode)
            {
                sop = placeHolder.Children[0] as SpriteFrameSheetReferenceNode;
            }
            else
            {
                sop = new SpriteFrameSheetReferenceNode(Game);
                placeHolder.AddChild(sop);
            }

            SpriteFrameSheet sheet = null;

            if (_icons.ContainsKey(imageName))
            {
                sheet = _icons[imageName];
            }
            else
            {
                // A missing icon is logged, and the node is given a null sheet instead of an
                // exception being thrown.
                Log.Error("Missing reel icon: " + imageName);
            }

            sop.SetSpriteFrameSheet(sheet);
        }

        private int WinLineToReelId(int winLineId)
        {
            switch (_reelIndex)
            {
                case 0:
                    return WinLineToReelIdFirstReel(winLineId);
                case 1:
                    return WinLineToReelIdSecondReel(winLineId);
                case 2:
                    return WinLineToReelIdThirdReel(winLineId);
                default:
                    return 0;
            }
        }

        private int WinLineToReelIdFirstReel(int winLineId)
        {
            switch (winLineId)
            {
                case 1:
                    return 2;
                case 2:
                    return 1;
                case 3:
                    return 3;
                case 4:
                    return 1;
                case 5:
                    return 3;
                default:
                    return 0;
            }
        }

        private int WinLineToReelIdSecondReel(int winLineId)
        {
            switch (winLineId)
            {
                case 1:
                    return 2;
                case 2:
                    return 1;
                case 3:
                    return 3;
                case 4:
                    return 2;
                case 5:
                    return 2;
                default:
                    return 0;
            }
        }

        private int WinLineToReelIdThirdReel(int winLineId)
        {
            switch (winLineId)
            {
                case 1:
                    return 2;
                case 2:
                    return 1;
                case 3:
                    return 3;
                case 4:
                    return 3;
                case 5:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each helper posts one named event to a node's state machine. Start, FinishedLoopRound
        /// and the anticipation path use the loop, fast loop and end helpers.
        /// </summary>
        public void SpinContainer_StartSpin() { this._spinContainer.PostStateMachineEvent("StartSpin"); }
        public void SpinContainer_StartSpinAnimation() { this._spinContainer.PostStateMachineEvent("StartSpinAnimation"); }
        public void SpinContainer_LoopSpinAnimation() { this._spinContainer.PostStateMachineEvent("LoopSpinAnimation"); }
        public void SpinContainer_LoopSpinAnimationFast() { this._spinContainer.PostStateMachineEvent("LoopSpinAnimationFast"); }
        public void SpinContainer_EndSpinAnimation() { this._spinContainer.PostStateMachineEvent("EndSpinAnimation"); }
        public void Item_0_Default() { this._item_0.PostStateMachineEvent(DefaultState); }
        public void Item_0_Win() { this._item_0.PostStateMachineEvent("win"); }
        public void Item_0_Wild() { this._item_0.PostStateMachineEvent("wild"); }
        public void Item_0_WildNoSound() { this._item_0.PostStateMachineEvent("wildNoSound"); }
        public void Item_1_Default() { this._item_1.PostStateMachineEvent(DefaultState); }
        public void Item_1_Win() { this._item_1.PostStateMachineEvent("win"); }
        public void Item_1_Wild() { this._item_1.PostStateMachineEvent("wild"); }
        public void Item_1_WildNoSound() { this._item_1.PostStateMachineEvent("wildNoSound"); }
        public void Item_2_Default() { this._item_2.PostStateMachineEvent(DefaultState); }
        public void Item_2_Win() { this._item_2.PostStateMachineEvent("win"); }
        public void Item_2_Wild() { this._item_2.PostStateMachineEvent("wild"); }
        public void Item_2_WildNoSound() { this._item_2.PostStateMachineEvent("wildNoSound"); }
        public void Item_3_Default() { this._item_3.PostStateMachineEvent(DefaultState); }
        public void Item_3_Win() { this._item_3.PostStateMachineEvent("win"); }
        public void Item_3_Wild() { this._item_3.PostStateMachineEvent("wild"); }
        public void Item_3_WildNoSound() { this._item_3.PostStateMachineEvent("wildNoSound"); }
        public void Item_4_Default() { this._item_4.PostStateMachineEvent(DefaultState); }
        public void Item_4_Win() { this._item_4.PostStateMachineEvent("win"); }
        public void Item_4_Wild() { this._item_4.PostStateMachineEvent("wild"); }
        public void Item_4_WildNoSound() { this._item_4.PostStateMachineEvent("wildNoSound"); }

        /// <summary>
        /// Items are looked up inside the spin container, and placeholders inside each item, so the
        /// containers must be found first. The base call runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._spinContainer = _sceneObject.FindById<ControlNode>("SpinContainer");

            this._item_0 = _spinContainer.FindById<ControlNode>("item_0");
            this._item_1 = _spinContainer.FindById<ControlNode>("item_1");
            this._item_2 = _spinContainer.FindById<ControlNode>("item_2");
            this._item_3 = _spinContainer.FindById<ControlNode>("item_3");
            this._item_4 = _spinContainer.FindById<ControlNode>("item_4");

            this._item_0Placeholder = _item_0.FindById<ContainerNode>("Placeholder");
            this._item_1Placeholder = _item_1.FindById<ContainerNode>("Placeholder");
            this._item_2Placeholder = _item_2.FindById<ContainerNode>("Placeholder");
            this._item_3Placeholder = _item_3.FindById<ContainerNode>("Placeholder");
            this._item_4Placeholder = _item_4.FindById<ContainerNode>("Placeholder");

            base.InitializeComponents();
        }
    }
}
