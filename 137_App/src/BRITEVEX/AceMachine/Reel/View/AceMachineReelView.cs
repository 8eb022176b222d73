// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
// Its scene's path is guessed (no file names it).
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Content;
using SF.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Reel.View;
using XLog;

namespace BRITEVEX.AceMachine.Reel.View
{
    /// <summary>
    /// One reel of five item slots (the middle three on screen). Its spin animation drives it: each "showItem_N" event
    /// refills slot N from the reel engine; at the end of a loop round a result given is handed to the engine, and once
    /// the engine has dealt the stop items the reel plays its end animation and tells it finished.
    /// </summary>
    [SceneResource("AceMachine/MainScreen/sceneReel.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class AceMachineReelView : UIControlV3, IAceMachineReelView
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AceMachineReelView");

        private const string ItemId = "item_{0}";
        private const int HoldersCount = 5;
        private const int StopHolderIndex = 1;

        private readonly IAceMachineReelEngine _reelEngine = new MachineReelEngine();
        private readonly ReelHolderImageNameModel[] _holders = new ReelHolderImageNameModel[HoldersCount];
        private readonly Dictionary<string, SpriteFrameSheet> _icons = new Dictionary<string, SpriteFrameSheet>();

        private IEnumerable<string> _finalReelItems;
        private bool _withAnticipation;
        private int _stopPosition = -1;
        private int _loopItemsCountBeforeStop = -1;
        private int _reelIndex;

        public event Action<AceMachineReelView> ReelFinished = a => { };

        public ControlNode _spinContainer;

        public AceMachineReelView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            for (var i = 0; i < HoldersCount; i++)
                _holders[i] = new ReelHolderImageNameModel(_spinContainer.FindById<ControlNode>(string.Format(ItemId, i)).FindById<ContainerNode>("Placeholder"));
        }

        public void InitializeView(IEnumerable<string> reelItems, Dictionary<string, SpriteFrameSheet> images, int reelIndex)
        {
            _reelIndex = reelIndex;
            _reelEngine.Initialize(reelItems, HoldersCount, StopHolderIndex);
            SetupReel(images);
            foreach (var holder in _holders)
                UpdateHolder(holder);
            for (var i = 0; i < HoldersCount; i++)
            {
                var holder = _holders[i];
                _spinContainer.EventFilters.Add(new EventFilterByEventName("showItem_" + i, () => UpdateHolder(holder)));
            }
            _spinContainer.EventFilters.Add(new EventFilterByEventName("finishedLoopAnim", FinishedLoopRound));
            _spinContainer.EventFilters.Add(new EventFilterByEventName("finishedEndAnim", () => ReelFinished(this)));
        }

        /// <summary>Kept until the current loop round ends, so the reel finishes its round before it stops.</summary>
        public void SetResult(IEnumerable<string> finalReelItems, Dictionary<string, SpriteFrameSheet> finalImages, int stopPosition,
            int loopItemsCountBeforeStop, bool withAnticipation)
        {
            _finalReelItems = finalReelItems;
            _stopPosition = stopPosition;
            _loopItemsCountBeforeStop = loopItemsCountBeforeStop;
            _withAnticipation = withAnticipation;
            SetupReel(finalImages);
        }

        public void Start()
        {
            _reelEngine.Start();
            _spinContainer.PostStateMachineEvent("LoopSpinAnimation");
        }

        public void Stop()
        {
            _reelEngine.Stop();
        }

        /// <summary>The icon names the slots show, the top one first.</summary>
        public IReadOnlyList<string> ShownItems => Array.ConvertAll(_holders, h => h.ImageName);

        private void SetupReel(Dictionary<string, SpriteFrameSheet> images)
        {
            foreach (var image in images)
                _icons[image.Key] = image.Value;
        }

        private void FinishedLoopRound()
        {
            if (_finalReelItems != null && _stopPosition != -1)
            {
                _reelEngine.SetResult(_finalReelItems, _stopPosition, _loopItemsCountBeforeStop);
                _finalReelItems = null;
                _stopPosition = -1;
                if (_withAnticipation)
                {
                    _spinContainer.PostStateMachineEvent("LoopSpinAnimationFast");
                    _withAnticipation = false;
                }
            }

            if (_reelEngine.IsReachStopItems())
                _spinContainer.PostStateMachineEvent("EndSpinAnimation");
        }

        private void UpdateHolder(ReelHolderImageNameModel holder)
        {
            var imageName = _reelEngine.NextItem();
            holder.ImageName = imageName;
            var placeHolder = holder.PlaceHolder;
            var node = placeHolder.Children.Count > 0 ? placeHolder.Children[0] as SpriteFrameSheetReferenceNode : null;
            if (node == null)
            {
                node = new SpriteFrameSheetReferenceNode(Game);
                placeHolder.AddChild(node);
            }

            SpriteFrameSheet sheet = null;
            if (imageName == null || !_icons.TryGetValue(imageName, out sheet))
                Log.Error("AceMachine reel " + _reelIndex + ": missing reel icon " + imageName);
            node.SetSpriteFrameSheet(sheet);
        }

        protected override void OnDeinitialize()
        {
            _icons.Clear();
            base.OnDeinitialize();
        }

        protected override void InitializeComponents()
        {
            _spinContainer = _sceneObject.FindById<ControlNode>("SpinContainer");
            base.InitializeComponents();
        }
    }
}
