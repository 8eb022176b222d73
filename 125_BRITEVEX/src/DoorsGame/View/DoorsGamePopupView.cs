/*
 * Drives a doors pick-game popup scene. The scene's nodes are looked up by id, grouped into arrays
 * of cabin slots, door groups, door buttons, door and frame containers, shimmers, joints and
 * progress cabins, and calls from the view interfaces become state-machine events and content
 * swaps on those nodes. Cabin and door ids from callers are mostly 1-based and are shifted by one
 * to index the arrays, while cabin-slot and progress arguments are used as 0-based indexes
 * directly. SetCurrentActiveCabin and SetDoorsAmount store the shared current cabin and door
 * count, which the door, skin and dynamic-asset methods read later, so those two must be called
 * first. Door clicks, intro end, transition end, the info button and a touch in preview mode go
 * out through events, and custom image streams arrive through the keyed handlers in
 * CustomGraphicAssetsHandlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.CommonData;
using SF.Common.Utils;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.DoorsGame.View
{
    /// <summary>
    /// Ties the class to the named scene object, loaded through the content manager in the V3 scene
    /// format. InitializeComponents expects that scene to contain every node id it looks up, under
    /// the parent nodes it searches. The class serves as status, cabin layout, header, train layout
    /// and progress view at once, and it also accepts customizable assets.
    /// </summary>
    [SceneResource("DoorsGame/GameBoard/sceneGameBoard@.object", ScreenConstructor.ByContentManager, ContentSystem.Scenes.SceneVersion.V3)]
    public class DoorsGamePopupView : PopupV3<Unit>, IDoorsGamePopupStatusView, IDoorsGameCabinLayoutView, IDoorsGameHeaderDataView, IDoorsGameTrainLayoutView, IDoorsGameProgressView, ICustomizableViewItem
    {
        /// <summary>
        /// One logger is shared by all instances. In the shown code it is used only by the index
        /// guards in RunShimmersOnCabin, HideCurrentMilestoneReward and
        /// PrepareProgresBeforeAnimation. Those guards log and return instead of throwing.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("DoorsGamePopupView");
        /// <summary>
        /// Maps each pick result to the animated event that ShowPickResult posts on the picked
        /// door. It is filled in InitActions, and DoorsClosed has no entry. For a result without an
        /// entry, ShowPickResult animates nothing and returns a completed task.
        /// </summary>
        private Dictionary<PickGameItemType, string> _pickResultsActions;

        /// <summary>
        /// Maps a result to the static look a door is set to without animation. DoorsClosed maps to
        /// "up", which ShowTransitionAnimation uses to close every door of the cabin it leaves.
        /// PrizeMole and FinalProgressReward have no entry here, so the private SetDoorState sends
        /// nothing for them.
        /// </summary>
        private Dictionary<PickGameItemType, string> _setDefaultDoorViewActions;

        /// <summary>
        /// Keyed by the transition id passed to ShowTransitionAnimation. Only 2, 3 and 4 have
        /// entries, and they map to cabinChange0, cabinChange1 and cabinChange2.
        /// </summary>
        private Dictionary<int, string> _transitionAnimationsActions;
        /// <summary>
        /// Keyed by door count, with entries only for 0, 3, 4 and 5. SetDoorsAmount sends the
        /// matching event to the active door group and still stores any other count without sending
        /// an event.
        /// </summary>
        private Dictionary<int, string> _doorsAmountActions;
        /// <summary>
        /// Six cabin slots, indexed from 0 to 5 directly, with no shift, by HideCabin,
        /// SetStaticTrainCabinView and SetCurrentCabinSkin.
        /// </summary>
        private ContainerNode[] _trainCabinsSequence;
        /// <summary>
        /// Ten reward text nodes. Index k belongs to the progress cabin at index k of
        /// _progressCabins, because both arrays are built in the same order in InitProgressCabins.
        /// </summary>
        private MultilineBitmapTextNode[] _progressCabinTextNodes;
        /// <summary>
        /// Four door-group control nodes, one per cabin id 1 to 4. Element 0 is the group of cabin
        /// id 1, so a cabin id is always reduced by one before it indexes this array.
        /// </summary>
        private ControlNode[] _activeCabins;
        /// <summary>
        /// Ten progress cabin control nodes, shown and put in a state by SetProgressCabin and
        /// hidden by HideProgressCabin.
        /// </summary>
        private ControlNode[] _progressCabins;
        /// <summary>
        /// Four rows of five door buttons each. The row is the cabin id minus one and the column is
        /// the door position from 0 to 4. The three jagged arrays below use the same shape and
        /// order, so the same [row][column] pair names the button, door container, frame container
        /// and shimmer of one door.
        /// </summary>
        private ButtonNode[][] _doorsOnActiveCabins;
        private ContainerNode[][] _doorsContainersOnActiveCabins;
        private ContainerNode[][] _doorFramesContainersOnActiveCabins;
        /// <summary>
        /// Shimmer nodes per door, in the same [cabin id - 1][door position] layout.
        /// RunShimmersOnCabin starts all five shimmers of one row.
        /// </summary>
        private ControlNode[][] _doorShimmersOnActiveCabins;
        /// <summary>
        /// Six joint containers, parallel to _trainCabinsSequence. HideCabin hides the slot and the
        /// joint at the same index together.
        /// </summary>
        private ContainerNode[] _cabinJoints;
        /// <summary>
        /// Current cabin id as set by SetCurrentActiveCabin, with a default of 0. Door code reads
        /// it minus one, so it must be 1 to 4 before any door method runs. SetCurrentCabinSkin uses
        /// it unshifted as a slot index from 0 to 5.
        /// </summary>
        private int _currentActiveCabinIndex;
        /// <summary>
        /// Door count last passed to SetDoorsAmount. It is the upper bound of the loops that build
        /// dynamic doors and frames, so 0 builds none, and values above 5 would index past the five
        /// door containers in a row.
        /// </summary>
        private int _currentCabinDoorsAmount;
        /// <summary>
        /// Stays null until SetPreviewMode creates the fade. Dispose checks it for null before
        /// removing the touch handler it registered.
        /// </summary>
        private FadeNode _fadeNode;
        /// <summary>
        /// Filled once in the constructor and exposed through CustomGraphicAssetsHandlers. Each key
        /// receives one image stream for a part of the popup.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Text asset handlers, exposed through CustomTextsAssetsHandlers. The dictionary is
        /// created empty and this class adds no entries.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        /// <summary>
        /// Each event starts with a no-op delegate, so it can be raised without a null check even
        /// when nobody subscribed. DoorClicked passes the cabin id first and the door id second,
        /// both 1-based, as built in InitClicks.
        /// </summary>
        public event Action<int, int> DoorClicked = (a, b) => { };
        public event Action Disposing = () => { };
        public event Action TransitionAnimationFinished = () => { };
        public event Action IntroFinished = () => { };
        public event Action InfoButtonClicked = () => { };
        public event Action InactiveStateClicked = () => { };

        /// <summary>
        /// The base receives the root node and the content manager. The body reads scene fields
        /// such as _cardsHolder, _plusConteiner and the door buttons, so those fields must already
        /// be assigned by InitializeComponents when the body runs.
        /// </summary>
        public DoorsGamePopupView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Six keys, each bound to a method or lambda taking one stream. The handlers for
            // currentCabinSkin, cabinDoor and cabinDoorFrame read the current cabin and door count
            // at the moment the stream arrives, not when the dictionary is built.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                { "logo",(s) =>
                    {
                        // Puts an image built from the stream into the logo holder and hides the
                        // default logo sprite. The background entry below does the same for the
                        // background pair.
                        SetDynamicImage(s, _logoImageHolder, _logoImageDefault);
                    }
                },

                { "background",(s) =>
                    {
                        SetDynamicImage(s, _backGround, _backGroundDefault);
                    }
                },

                { "additionalRewardHeaderIcon", SetAdditionalRewardImage },

                { "currentCabinSkin", SetCurrentCabinSkin },
                { "cabinDoor", SetDynamicCabinDoors },
                { "cabinDoorFrame", SetDynamicCabinDoorFrames }
            };

            // Starts with the extra reward icon and its plus sign hidden and left out of layout.
            // They are shown only when an additionalRewardHeaderIcon stream arrives and
            // SetAdditionalRewardImage passes false.
            UpdateAdditionalRewardIcon(true);
            // Runs after the handler dictionary is built. Every step inside it reads scene fields
            // only, so it needs the node lookup to be finished.
            InitUIElements();
        }

        #region IDoorsGamePopupStatusView methods

        /// <summary>
        /// Returns the cabins node to its static default state by posting cabinStaticDefault. Doors
        /// and the progress bar are not touched here.
        /// </summary>
        public void ResetTransitions()
        {
            Cabins_CabinStaticDefault();
        }

        /// <summary>
        /// For example, with current cabin 2 and doorsAmount 4, the event "4_doors" goes to
        /// _activeCabins[1], the second door group. A count such as 2 has no entry, so no event is
        /// sent, but 2 is still stored and later dynamic door loops run twice.
        /// </summary>
        public void SetDoorsAmount(int doorsAmount)
        {
            if (_doorsAmountActions.ContainsKey(doorsAmount))
            {
                // The index is the current cabin minus one, so SetCurrentActiveCabin must have set
                // a value from 1 to 4 before this call.
                _activeCabins[_currentActiveCabinIndex - 1].StateMachine.SendEvent(new ParamEvent<string>(_doorsAmountActions[doorsAmount]));
            }
            // Stored whether or not an event was sent. SetDynamicCabinDoors and
            // SetDynamicCabinDoorFrames read it as their loop bound.
            _currentCabinDoorsAmount = doorsAmount;
        }

        /// <summary>
        /// Works on the current cabin. doorId here is the 0-based column, unlike the 1-based door
        /// id raised by DoorClicked, so door id 1 from a click is column 0 here.
        /// </summary>
        public void SetDoorState(int doorId, PickGameItemType type)
        {
            SetDoorState(_currentActiveCabinIndex, doorId, type);
        }

        /// <summary>
        /// Preview mode only lays the fade over the scene and waits for a touch, which is reported
        /// once through InactiveStateClicked. Each call creates a new fade node and a new touch
        /// subscription, and _fadeNode keeps only the latest.
        /// </summary>
        public void SetPreviewMode()
        {
            InitFade();
        }

        /// <summary>
        /// Plays the cabins' intro. Its end raises IntroFinished.
        /// </summary>
        public void SetIntroMode()
        {
            Cabins_Intro();
        }

        /// <summary>
        /// Stored without a range check. Door methods need 1 to 4 because they subtract one, while
        /// SetCurrentCabinSkin uses the same value directly as a slot index from 0 to 5.
        /// </summary>
        public void SetCurrentActiveCabin(int activeCabinIndex)
        {
            _currentActiveCabinIndex = activeCabinIndex;
        }

        /// <summary>
        /// Also registered as the currentCabinSkin asset handler. For example, with current cabin 2
        /// the stream replaces the content of _cabin_2, the third slot, and the previous content of
        /// that slot is disposed.
        /// </summary>
        public void SetCurrentCabinSkin(Stream trainCabin)
        {
            SetStreamIntoContainer(_trainCabinsSequence[_currentActiveCabinIndex], trainCabin);
        }

        /// <summary>
        /// trainPosition is a 0-based slot from 0 to 5. The given node becomes the only child of
        /// that slot, and the slot's earlier children are disposed.
        /// </summary>
        public void SetStaticTrainCabinView(ContainerNode trainCabin, int trainPosition)
        {
            SetViewIntoContainer(_trainCabinsSequence[trainPosition], trainCabin);
        }

        /// <summary>
        /// Puts the door and the frame at the same 0-based position of the current cabin. The door
        /// goes into the door container and the frame into the frame container, so the two stay
        /// paired.
        /// </summary>
        public void SetStaticCabinDoor(AbstractNode door, AbstractNode doorFrame, int doorPosition)
        {
            SetCabinDoorView(door, doorPosition);
            SetCabinDoorFrameView(doorFrame, doorPosition);
        }

        /// <summary>
        /// cabinId and chosenDoorPosition are both 1-based, matching DoorClicked. For example, a
        /// click raises DoorClicked(2, 3), and ShowPickResult(Coins, 3, 2) then posts "reward_gold"
        /// on _doorsOnActiveCabins[1][2]. The row is looked up before the map check, so an invalid
        /// cabinId throws even for an unmapped result.
        /// </summary>
        public System.Threading.Tasks.Task ShowPickResult(PickGameItemType pickGameItemType, int chosenDoorPosition, int cabinId)
        {
            var cabinDoors = _doorsOnActiveCabins[cabinId - 1];

            if (_pickResultsActions.ContainsKey(pickGameItemType))
            {
                var actionName = _pickResultsActions[pickGameItemType];
                var result = cabinDoors[chosenDoorPosition - 1];

                // The increment is added to the door's current DrawOrder, not assigned. Each final
                // reward shown on the same door raises its order again by 5.
                if (pickGameItemType == PickGameItemType.FinalProgressReward)
                {
                    result.DrawOrder += 5;
                }

                // Returns the task of the posted event, so the caller can await it before
                // continuing.
                return result.PostStateMachineEventAsync(actionName);
            }

            // Used for DoorsClosed or any other type missing from the map. No door changes, and
            // the caller gets a task that has already completed.
            return System.Threading.Tasks.Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// The cabin whose doors are closed is id minus one. For id 3, SetDoorState runs with cabin
        /// id 2, so row 1 is set to "up" for door columns 0 to 4, then "cabinChange1" goes to the
        /// cabins node and the progress bar gets move0. The id must be at least 2, otherwise the
        /// row index becomes negative.
        /// </summary>
        public void ShowTransitionAnimation(int id)
        {
            // Closes all five columns whatever the current door count is, so doors hidden by a
            // smaller layout are reset as well.
            for (var i = 0; i < 5; i++)
            {
                SetDoorState(id - 1, i, PickGameItemType.DoorsClosed);
            }

            // Ids other than 2, 3 and 4 still close doors and move the progress bar, but no cabin
            // change event is sent.
            if (_transitionAnimationsActions.ContainsKey(id))
            {
                _cabins.StateMachine.SendEvent(new ParamEvent<string>(_transitionAnimationsActions[id]));
            }

            // Posted on every call, after the cabin change event has been sent.
            ProgressBar_Move0();
        }

        /// <summary>
        /// index ranges from 0 to 9. state is a raw event name for the progress cabin's state
        /// machine, such as the names the ProgressCabinN helpers post ("goldActive",
        /// "defaultDimmed" and so on). The cabin is unhidden first, so a cabin hidden by
        /// HideProgressCabin becomes visible again.
        /// </summary>
        public void SetProgressCabin(int index, string state, string reward)
        {
            var cabin = _progressCabins[index];
            cabin.Hidden = false;
            cabin.StateMachine.SendEvent(new ParamEvent<string>(state));
            _progressCabinTextNodes[index].TextBlockRenderer.Text = reward;
        }

        /// <summary>
        /// Changes only the reward text and leaves the cabin's visibility and state as they are.
        /// </summary>
        public void UpdateCurrentMilestoneReward(int index, string reward)
        {
            _progressCabinTextNodes[index].TextBlockRenderer.Text = reward;
        }

        /// <summary>
        /// Hides the progress cabin. Only SetProgressCabin makes it visible again.
        /// </summary>
        public void HideProgressCabin(int index)
        {
            _progressCabins[index].Hidden = true;
        }

        /// <summary>
        /// Posts "default" to the progress bar node. The texts and hidden flags of single progress
        /// cabins stay as they were.
        /// </summary>
        public void ProgressReset()
        {
            ProgressBar_Default();
        }

        /// <summary>
        /// Shows the text exactly as given, so the caller formats the amount.
        /// </summary>
        public void SetCoinsAmount(string coinsAmount)
        {
            _amountTxt.TextBlockRenderer.Text = coinsAmount;
        }

        /// <summary>
        /// The extra picks count is written into the keys count text node.
        /// </summary>
        public void SetExtraTicketsCount(string extraPicksAmount)
        {
            _keysCount.TextBlockRenderer.Text = extraPicksAmount;
        }

        /// <summary>
        /// Hides the default sprite before the new image is added. The default therefore stays
        /// hidden from then on, even though the holder's content is replaced on every call.
        /// </summary>
        private void SetDynamicImage(Stream stream, ContainerNode container, SpriteNode defaultNode)
        {
            defaultNode.Visible = false;
            SetStreamIntoContainer(container, stream);
        }

        /// <summary>
        /// cabinId is 1-based. For example, cabinId 1 starts the shimmers of row 0, while 0 or 5
        /// logs an error and returns without playing the sound. All five shimmers of the row get
        /// the event, whatever the current door count.
        /// </summary>
        public void RunShimmersOnCabin(int cabinId)
        {
            var cabinIndex = cabinId - 1;
            if (cabinIndex >= _doorShimmersOnActiveCabins.Length || cabinIndex < 0)
            {
                Log.Error(LogCategory.Feature, "Doors Game: Door index is not valid");
                return;
            }

            _doorShimmersOnActiveCabins[cabinIndex].Each(shimmer =>
            {
                shimmer.StateMachine.SendEvent(new ParamEvent<string>("start_shimer"));
            });

            // The shimmer sound is posted once per call, after the event has been sent to each
            // shimmer of the row.
            Sound_shimmer_StartSound();
        }

        /// <summary>
        /// Clears the reward text of progress cabin index 4, the fifth entry. The cabin's
        /// visibility and state are left unchanged.
        /// </summary>
        public void HideCurrentMilestoneReward()
        {
            const int doorIndex = 4;
            // The guard logs and returns only when the array has fewer than four entries. With the
            // ten entries built in InitProgressCabins it always passes.
            if (doorIndex > _progressCabinTextNodes.Length)
            {
                Log.Error(LogCategory.Feature, "Doors Game: Progress cabin index is not valid");
                return;
            }

            _progressCabinTextNodes[doorIndex].TextBlockRenderer.Text = string.Empty;
        }

        public void UpdateCabinsAmountIndication(string value)
        {
            _cabinsAmount.TextLineRenderer.Text = value;
        }

        /// <summary>
        /// Clears the text of progress cabin index 5, the sixth entry, with the same kind of guard,
        /// which fails only when fewer than five entries exist.
        /// </summary>
        public void PrepareProgresBeforeAnimation()
        {
            var cabinIndex = 5;
            if (cabinIndex > _progressCabinTextNodes.Length)
            {
                Log.Error(LogCategory.Feature, "Doors Game: Progress cabin index is not valid");
                return;
            }

            _progressCabinTextNodes[cabinIndex].TextBlockRenderer.Text = string.Empty;
        }

        /// <summary>
        /// index ranges from 0 to 5 and hides both the cabin slot and the joint at that index. No
        /// method shown here clears either Hidden flag again.
        /// </summary>
        public void HideCabin(int index)
        {
            _trainCabinsSequence[index].Hidden = true;
            _cabinJoints[index].Hidden = true;
        }

        /// <summary>
        /// Builds a separate image node from the same stream for each door position from 0 to the
        /// door count minus one of the current cabin. For example, with count 3 the positions 0, 1
        /// and 2 get new doors and positions 3 and 4 keep what they had. With count 0 nothing is
        /// built.
        /// </summary>
        public void SetDynamicCabinDoors(Stream doorStream)
        {
            for (int i = 0; i < _currentCabinDoorsAmount; i++)
            {
                var door = new SF.Common.UI.Controls.V3.ImageStreamNode(Game);
                door.SetStream(doorStream);

                SetCabinDoorView(door, i);
            }
        }

        /// <summary>
        /// Works like SetDynamicCabinDoors, but fills the frame containers of the same positions in
        /// the current cabin.
        /// </summary>
        public void SetDynamicCabinDoorFrames(Stream frameStream)
        {
            for (int i = 0; i < _currentCabinDoorsAmount; i++)
            {
                var frame = new SF.Common.UI.Controls.V3.ImageStreamNode(Game);
                frame.SetStream(frameStream);

                SetCabinDoorFrameView(frame, i);
            }
        }

        #endregion

        #region ICustomizableViewItem

        /// <summary>
        /// Returns the field itself rather than a copy, so callers look up the six handlers built
        /// in the constructor by key.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers { get { return _customGraphicAssetsHandlers; } }

        /// <summary>
        /// Returns the text handler dictionary, which stays empty unless a caller adds entries.
        /// </summary>
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers { get { return _customTextsAssetsHandlers; } }

        #endregion

        #region Private methods

        /// <summary>
        /// Shows the extra reward holder and plus sign, and brings the plus sign back into layout,
        /// before the image from the stream replaces the holder's content.
        /// </summary>
        private void SetAdditionalRewardImage(Stream stream)
        {
            UpdateAdditionalRewardIcon(false);
            SetStreamIntoContainer(_cardsHolder, stream);
        }

        /// <summary>
        /// Wraps the stream in a new ImageStreamNode bound to this popup's Game and passes it on.
        /// Whatever the container showed before is disposed by SetViewIntoContainer.
        /// </summary>
        private void SetStreamIntoContainer(ContainerNode container, Stream stream)
        {
            var imageStreamNode = new SF.Common.UI.Controls.V3.ImageStreamNode(Game);
            imageStreamNode.SetStream(stream);

            SetViewIntoContainer(container, imageStreamNode);
        }

        /// <summary>
        /// One flag drives the holder's Hidden, the plus sign's Hidden and the plus sign's layout
        /// Ignore. Hiding the plus sign and leaving it out of layout therefore always change
        /// together.
        /// </summary>
        private void UpdateAdditionalRewardIcon(bool isHidden)
        {
            _cardsHolder.Hidden = isHidden;
            _plusConteiner.LayoutElement.Ignore = isHidden;
            _plusConteiner.Hidden = isHidden;
        }

        /// <summary>
        /// Subscribes each of the 20 door buttons once, at construction, to raise DoorClicked with
        /// its 1-based cabin and door ids. For example, the button at [1][3] raises DoorClicked(2,
        /// 4). The shown code never removes these subscriptions.
        /// </summary>
        private void InitClicks()
        {
            for (int i = 0; i < _doorsOnActiveCabins.Length; i++)
            {
                for (int j = 0; j < _doorsOnActiveCabins[i].Length; j++)
                {
                    // The ids are copied into locals declared inside the loop. The lambda then
                    // captures this iteration's values rather than the shared loop variables i and
                    // j, which would hold their final values when a click arrives.
                    var cabinId = i + 1;
                    var doorId = j + 1;
                    _doorsOnActiveCabins[i][j].Clicked += () => DoorClicked(cabinId, doorId);
                }
            }
        }

        /// <summary>
        /// The row is the current cabin minus one and the column is the 0-based doorPosition, from
        /// 0 to 4.
        /// </summary>
        private void SetCabinDoorView(AbstractNode door, int doorPosition)
        {
            var container = _doorsContainersOnActiveCabins[_currentActiveCabinIndex - 1][doorPosition];
            SetViewIntoContainer(container, door);
        }

        /// <summary>
        /// Uses the same row and column rule as SetCabinDoorView, so a door and its frame passed
        /// with the same position end up on the same button.
        /// </summary>
        private void SetCabinDoorFrameView(AbstractNode doorFrame, int doorPosition)
        {
            var container = _doorFramesContainersOnActiveCabins[_currentActiveCabinIndex - 1][doorPosition];
            SetViewIntoContainer(container, doorFrame);
        }

        /// <summary>
        /// Makes the container visible, then removes and disposes all of its children before adding
        /// the new view. After the call the view is the only child, so repeated calls replace
        /// content instead of stacking it.
        /// </summary>
        private void SetViewIntoContainer(ContainerNode container, AbstractNode view)
        {
            container.Visible = true;
            container.RemoveAllChildren(ComponentRemoveMode.AndDispose);
            container.AddChild(view);
        }

        /// <summary>
        /// cabinId is 1-based and picks the row, and doorId is the 0-based column. For a type
        /// without a static mapping nothing is sent, but the row lookup still runs first, so an
        /// invalid cabinId throws anyway.
        /// </summary>
        private void SetDoorState(int cabinId, int doorId, PickGameItemType type)
        {
            var cabinDoors = _doorsOnActiveCabins[cabinId - 1];

            if (_setDefaultDoorViewActions.ContainsKey(type))
            {
                var incomingActionName = _setDefaultDoorViewActions[type];
                cabinDoors[doorId].StateMachine.SendEvent(new ParamEvent<string>(incomingActionName));
            }
        }

        /// <summary>
        /// Creates the fade with the 0.5f constructor argument, id "fadeNode" and DrawOrder 255. It
        /// is added to the scene root rather than to _cabins, its fade is enabled, and it is hooked
        /// up to touch input.
        /// </summary>
        private void InitFade()
        {
            _fadeNode = new FadeNode(Game, 0.5f) { Id = "fadeNode", DrawOrder = 255 };
            _sceneObject.AddChild(_fadeNode);
            _fadeNode.FadeEnabled = true;
            // Every touch event that reaches the fade node is marked as accepted. Reporting the
            // touch to listeners is handled separately through the platform touch panel below.
            _fadeNode.TouchEvent += (w, e) => e.Accept();
            // Subscribes to the platform-wide touch-up event instead of to the node, so a finger
            // lifted anywhere triggers OnFadeTouchInInactiveState.
            _fadeNode.Game.Platform.TouchPanel.Up += OnFadeTouchInInactiveState;
        }

        /// <summary>
        /// A one-shot handler. It removes itself before raising InactiveStateClicked, so one
        /// SetPreviewMode call raises that event at most once. Dispose removes it too, for the case
        /// where no touch ever came.
        /// </summary>
        private void OnFadeTouchInInactiveState(Touch arg1, Touch arg2)
        {
            _fadeNode.Game.Platform.TouchPanel.Up -= OnFadeTouchInInactiveState;
            InactiveStateClicked();
        }

        /// <summary>
        /// Order matters. The click wiring comes last because it iterates _doorsOnActiveCabins,
        /// which InitDoorsMaps builds, and the filters and action maps must exist before any view
        /// method sends events. The constructor has already hidden the extra reward icon before
        /// this runs.
        /// </summary>
        private void InitUIElements()
        {
            InitInfoButton();

            InitFilters();

            InitActions();

            InitDoorsLayout();

            InitDoorsMaps();

            InitDoorsContainers();

            InitDoorsFramesContainers();

            InitDoorsShimmerControlNodes();

            InitJoints();

            InitProgressCabins();

            InitClicks();
        }

        /// <summary>
        /// Forwards the info button's Clicked to the InfoButtonClicked event. The handler stays for
        /// the popup's lifetime.
        /// </summary>
        private void InitInfoButton()
        {
            _infoButton.Clicked += () => InfoButtonClicked();
        }

        /// <summary>
        /// Only door groups 1 to 4 have door controls, so _activeCabins has four entries. The six
        /// cabin slots run from _cabin_0 to _cabin_5 and are indexed from 0 directly.
        /// </summary>
        private void InitDoorsLayout()
        {
            _activeCabins = new[] { _doors_1doors, _doors_2doors, _doors_3doors, _doors_4doors };
            _trainCabinsSequence = new[] { _cabin_0, _cabin_1, _cabin_2, _cabin_3, _cabin_4, _cabin_5 };
        }

        /// <summary>
        /// The filters react to events on the cabins node whose names are exactly
        /// "transition_finish_cabinChange" and "introFinished". These names must match the scene's
        /// state machine, or TransitionAnimationFinished and IntroFinished never fire. They are
        /// added once, at construction.
        /// </summary>
        private void InitFilters()
        {
            var transitionFilter = new EventFilterByEventName("transition_finish_cabinChange", () => TransitionAnimationFinished());
            _cabins.EventFilters.Add(transitionFilter);

            var introFilter = new EventFilterByEventName("introFinished", () => IntroFinished());
            _cabins.EventFilters.Add(introFilter);
        }

        /// <summary>
        /// Builds the four lookup tables that turn game values into scene event names. The names
        /// must match the states defined in the scene's state machines.
        /// </summary>
        private void InitActions()
        {
            _pickResultsActions = new Dictionary<PickGameItemType, string>
            {
                { PickGameItemType.Empty, "reward_empty" },
                { PickGameItemType.Coins, "reward_gold" },
                { PickGameItemType.Gems, "reward_gems" },
                { PickGameItemType.Card, "reward_card" },
                { PickGameItemType.Lucky, "reward_lucy" },
                { PickGameItemType.PrizeMole, "reward_mole" },
                { PickGameItemType.FinalProgressReward, "final_reward_mole" }
            };

            // The static names are the animated names with "_static" added, except that
            // DoorsClosed maps to "up". PrizeMole and FinalProgressReward have no static entry.
            _setDefaultDoorViewActions = new Dictionary<PickGameItemType, string>
            {
                { PickGameItemType.Empty, "reward_empty_static" },
                { PickGameItemType.Coins, "reward_gold_static" },
                { PickGameItemType.Gems, "reward_gems_static" },
                { PickGameItemType.Card, "reward_card_static" },
                { PickGameItemType.Lucky, "reward_lucy_static" },
                { PickGameItemType.DoorsClosed, "up" }
            };

            // Transition id 2 maps to cabinChange0, 3 to cabinChange1 and 4 to cabinChange2. These
            // are the same names the Cabins_CabinChangeN helpers post, but they are sent here
            // through SendEvent.
            _transitionAnimationsActions = new Dictionary<int, string>
            {
                { 2, "cabinChange0" },
                { 3, "cabinChange1" },
                { 4, "cabinChange2" }
            };

            // Only 0, 3, 4 and 5 doors have a layout event. Other counts leave the group's layout
            // as it was.
            _doorsAmountActions = new Dictionary<int, string>
            {
                { 3, "3_doors" },
                { 4, "4_doors" },
                { 5, "5_doors" },
                { 0, "0_doors" }
            };
        }

        /// <summary>
        /// Row k holds door_0 to door_4 of door group k + 1, in the same row order as
        /// _activeCabins. The column is therefore the number in each button's id.
        /// </summary>
        private void InitDoorsMaps()
        {
            var doorButtons1 = new ButtonNode[] { _doors_1doorsdoor_0, _doors_1doorsdoor_1, _doors_1doorsdoor_2, _doors_1doorsdoor_3, _doors_1doorsdoor_4 };
            var doorButtons2 = new ButtonNode[] { _doors_2doorsdoor_0, _doors_2doorsdoor_1, _doors_2doorsdoor_2, _doors_2doorsdoor_3, _doors_2doorsdoor_4 };
            var doorButtons3 = new ButtonNode[] { _doors_3doorsdoor_0, _doors_3doorsdoor_1, _doors_3doorsdoor_2, _doors_3doorsdoor_3, _doors_3doorsdoor_4 };
            var doorButtons4 = new ButtonNode[] { _doors_4doorsdoor_0, _doors_4doorsdoor_1, _doors_4doorsdoor_2, _doors_4doorsdoor_3, _doors_4doorsdoor_4 };

            _doorsOnActiveCabins = new ButtonNode[][]
            {
                doorButtons1, doorButtons2, doorButtons3, doorButtons4
            };
        }

        /// <summary>
        /// Each door's content container, in the same [row][column] order as the buttons.
        /// SetCabinDoorView and SetDynamicCabinDoors place door images here.
        /// </summary>
        private void InitDoorsContainers()
        {
            var doorsContainers1 = new ContainerNode[] { _doors_1doorsdoor_0doorsContainer, _doors_1doorsdoor_1doorsContainer, _doors_1doorsdoor_2doorsContainer, _doors_1doorsdoor_3doorsContainer, _doors_1doorsdoor_4doorsContainer };
            var doorsContainers2 = new ContainerNode[] { _doors_2doorsdoor_0doorsContainer, _doors_2doorsdoor_1doorsContainer, _doors_2doorsdoor_2doorsContainer, _doors_2doorsdoor_3doorsContainer, _doors_2doorsdoor_4doorsContainer };
            var doorsContainers3 = new ContainerNode[] { _doors_3doorsdoor_0doorsContainer, _doors_3doorsdoor_1doorsContainer, _doors_3doorsdoor_2doorsContainer, _doors_3doorsdoor_3doorsContainer, _doors_3doorsdoor_4doorsContainer };
            var doorsContainers4 = new ContainerNode[] { _doors_4doorsdoor_0doorsContainer, _doors_4doorsdoor_1doorsContainer, _doors_4doorsdoor_2doorsContainer, _doors_4doorsdoor_3doorsContainer, _doors_4doorsdoor_4doorsContainer };

            _doorsContainersOnActiveCabins = new ContainerNode[][]
            {
                doorsContainers1, doorsContainers2, doorsContainers3, doorsContainers4
            };
        }

        /// <summary>
        /// Each door's frame container, in the same order. SetCabinDoorFrameView and
        /// SetDynamicCabinDoorFrames place frames here.
        /// </summary>
        private void InitDoorsFramesContainers()
        {
            var doorFramesContainers1 = new ContainerNode[] { _doors_1doorsdoor_0frameContainer, _doors_1doorsdoor_1frameContainer, _doors_1doorsdoor_2frameContainer, _doors_1doorsdoor_3frameContainer, _doors_1doorsdoor_4frameContainer };
            var doorFramesContainers2 = new ContainerNode[] { _doors_2doorsdoor_0frameContainer, _doors_2doorsdoor_1frameContainer, _doors_2doorsdoor_2frameContainer, _doors_2doorsdoor_3frameContainer, _doors_2doorsdoor_4frameContainer };
            var doorFramesContainers3 = new ContainerNode[] { _doors_3doorsdoor_0frameContainer, _doors_3doorsdoor_1frameContainer, _doors_3doorsdoor_2frameContainer, _doors_3doorsdoor_3frameContainer, _doors_3doorsdoor_4frameContainer };
            var doorFramesContainers4 = new ContainerNode[] { _doors_4doorsdoor_0frameContainer, _doors_4doorsdoor_1frameContainer, _doors_4doorsdoor_2frameContainer, _doors_4doorsdoor_3frameContainer, _doors_4doorsdoor_4frameContainer };

            _doorFramesContainersOnActiveCabins = new ContainerNode[][]
            {
                doorFramesContainers1, doorFramesContainers2, doorFramesContainers3, doorFramesContainers4
            };
        }

        /// <summary>
        /// Each door's shimmer node, in the same order, started row by row in RunShimmersOnCabin.
        /// </summary>
        private void InitDoorsShimmerControlNodes()
        {
            var controlShimmers1 = new ControlNode[] { _doors_1doorsdoor_0shimmer, _doors_1doorsdoor_1shimmer, _doors_1doorsdoor_2shimmer, _doors_1doorsdoor_3shimmer, _doors_1doorsdoor_4shimmer };
            var controlShimmers2 = new ControlNode[] { _doors_2doorsdoor_0shimmer, _doors_2doorsdoor_1shimmer, _doors_2doorsdoor_2shimmer, _doors_2doorsdoor_3shimmer, _doors_2doorsdoor_4shimmer };
            var controlShimmers3 = new ControlNode[] { _doors_3doorsdoor_0shimmer, _doors_3doorsdoor_1shimmer, _doors_3doorsdoor_2shimmer, _doors_3doorsdoor_3shimmer, _doors_3doorsdoor_4shimmer };
            var controlShimmers4 = new ControlNode[] { _doors_4doorsdoor_0shimmer, _doors_4doorsdoor_1shimmer, _doors_4doorsdoor_2shimmer, _doors_4doorsdoor_3shimmer, _doors_4doorsdoor_4shimmer };

            _doorShimmersOnActiveCabins = new ControlNode[][]
            {
                controlShimmers1, controlShimmers2, controlShimmers3, controlShimmers4
            };
        }

        /// <summary>
        /// Joint index k sits beside cabin slot k, so HideCabin can hide both with one index.
        /// </summary>
        private void InitJoints()
        {
            _cabinJoints = new[] { _joint_0, _joint_1, _joint_2, _joint_3, _joint_4, _joint_5 };
        }

        /// <summary>
        /// Ten progress cabins and their text nodes, built in matching order so one index reaches
        /// both.
        /// </summary>
        private void InitProgressCabins()
        {
            _progressCabins = new[] { _progressCabin0, _progressCabin1, _progressCabin2, _progressCabin3, _progressCabin4, _progressCabin5, _progressCabin6, _progressCabin7, _progressCabin8, _progressCabin9 };
            _progressCabinTextNodes = new[] { _progressCabin0txt, _progressCabin1txt, _progressCabin2txt, _progressCabin3txt, _progressCabin4txt, _progressCabin5txt, _progressCabin6txt, _progressCabin7txt, _progressCabin8txt, _progressCabin9txt };
        }

        /// <summary>
        /// Cleanup runs only when disposing is true. The platform touch panel holds a delegate to
        /// this popup while the preview handler is subscribed, so the handler is removed here.
        /// Removing a handler that is already gone has no effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_fadeNode != null)
                {
                    _fadeNode.Game.Platform.TouchPanel.Up -= OnFadeTouchInInactiveState;
                }

                // Disposing is raised before base.Dispose runs, so listeners see it while the
                // popup is still intact.
                Disposing();
            }

            base.Dispose(disposing);
        }

        #endregion Private methods

        #region GENERATED CODE

        /// <summary>
        /// Root control of most lookups in InitializeComponents. It receives the intro, static
        /// default and cabin change events and carries the two event filters added in InitFilters.
        /// </summary>
        public ControlNode _cabins;
        public SpriteNode _backGroundDefault;
        public ContainerNode _backGround;
        /// <summary>
        /// Joint and cabin slot containers. The lookups assign them in mixed order, and InitJoints
        /// and InitDoorsLayout sort them into index order.
        /// </summary>
        public ContainerNode _joint_0;
        public ContainerNode _joint_1;
        public ContainerNode _joint_2;
        public ContainerNode _cabin_2;
        public ContainerNode _cabin_1;
        public ContainerNode _cabin_0;
        /// <summary>
        /// Containers for doors 0 to 5. Only doors_1 to doors_4 also hold a "doors" control with
        /// door buttons, while each of the six holds a doorsContainer and a frameContainer.
        /// </summary>
        public ContainerNode _doors_0;
        public ContainerNode _doors_2;
        public ContainerNode _doors_1;
        /// <summary>
        /// Default logo sprite and the holder that receives a logo stream. SetDynamicImage hides
        /// the first when it fills the second.
        /// </summary>
        public SpriteNode _logoImageDefault;
        public ContainerNode _logoImageHolder;
        public MultilineBitmapTextNode _keysCount;
        public ContainerNode _cardsHolder;
        /// <summary>
        /// Layout element node whose Hidden and layout Ignore flags are both set by
        /// UpdateAdditionalRewardIcon.
        /// </summary>
        public Monosyne.Scene.V3.Layout.SpriteLayoutElementNode _plusConteiner;
        public MultilineBitmapTextNode _amountTxt;
        public Monosyne.Scene.V3.Widgets.ButtonNode _infoButton;
        /// <summary>
        /// Parent of the ten progress cabins and the defaultCabin container. It receives "default"
        /// and "move0".
        /// </summary>
        public ControlNode _progressBar;
        public BitmapTextNode _cabinsAmount;
        /// <summary>
        /// Render target nodes. Each one contains the control that is looked up as
        /// explosion_render, render_mole or render_finalMole.
        /// </summary>
        public RenderTargetNode _explosion;
        public RenderTargetNode _mole;
        public RenderTargetNode _finalMole;
        /// <summary>
        /// Control that plays the shimmer sound when it receives "start_sound".
        /// </summary>
        public ControlNode _sound_shimmer;
        public ContainerNode _joint_3;
        public ContainerNode _cabin_3;
        public ContainerNode _doors_3;
        public ContainerNode _joint_4;
        public ContainerNode _cabin_4;
        public ContainerNode _doors_4;
        public ContainerNode _joint_5;
        public ContainerNode _cabin_5;
        public ContainerNode _doors_5;
        /// <summary>
        /// Progress cabins are found under _progressBar. Each one holds a "txt" text node.
        /// </summary>
        public ControlNode _progressCabin9;
        public ControlNode _progressCabin8;
        public ControlNode _progressCabin7;
        public ControlNode _progressCabin6;
        public ControlNode _progressCabin5;
        public ControlNode _progressCabin4;
        public ControlNode _progressCabin3;
        public ControlNode _progressCabin2;
        public ControlNode _progressCabin1;
        public ContainerNode _defaultCabin;
        public ControlNode _progressCabin0;
        public ControlNode _explosion_render;
        public ControlNode _render_mole;
        public ControlNode _render_finalMole;
        /// <summary>
        /// Per-group content containers, one under each of doors_0 to doors_5.
        /// </summary>
        public ContainerNode _doors_0doorsContainer;
        public ContainerNode _doors_2doorsContainer;
        public ContainerNode _doors_1doorsContainer;
        public ContainerNode _doors_3doorsContainer;
        public ContainerNode _doors_4doorsContainer;
        public ContainerNode _doors_5doorsContainer;
        public ContainerNode _doors_0frameContainer;
        public ContainerNode _doors_2frameContainer;
        public ContainerNode _doors_1frameContainer;
        public ContainerNode _doors_3frameContainer;
        public ContainerNode _doors_4frameContainer;
        public ContainerNode _doors_5frameContainer;
        /// <summary>
        /// Door group controls of groups 2, 1, 3 and 4. InitDoorsLayout puts them in the order 1,
        /// 2, 3, 4.
        /// </summary>
        public ControlNode _doors_2doors;
        public ControlNode _doors_1doors;
        public ControlNode _doors_3doors;
        public ControlNode _doors_4doors;
        /// <summary>
        /// Door buttons, found as door_0 to door_4 under each group's "doors" control.
        /// </summary>
        public ButtonNode _doors_2doorsdoor_4;
        public ButtonNode _doors_1doorsdoor_4;
        public ButtonNode _doors_3doorsdoor_4;
        public ButtonNode _doors_4doorsdoor_4;
        public ButtonNode _doors_2doorsdoor_3;
        public ButtonNode _doors_1doorsdoor_3;
        public ButtonNode _doors_3doorsdoor_3;
        public ButtonNode _doors_4doorsdoor_3;
        public ButtonNode _doors_2doorsdoor_2;
        public ButtonNode _doors_1doorsdoor_2;
        public ButtonNode _doors_3doorsdoor_2;
        public ButtonNode _doors_4doorsdoor_2;
        public ButtonNode _doors_2doorsdoor_1;
        public ButtonNode _doors_1doorsdoor_1;
        public ButtonNode _doors_3doorsdoor_1;
        public ButtonNode _doors_4doorsdoor_1;
        public ButtonNode _doors_2doorsdoor_0;
        public ButtonNode _doors_1doorsdoor_0;
        public ButtonNode _doors_3doorsdoor_0;
        public ButtonNode _doors_4doorsdoor_0;
        /// <summary>
        /// Reward text of each progress cabin, found as "txt" inside it.
        /// </summary>
        public MultilineBitmapTextNode _progressCabin9txt;
        public MultilineBitmapTextNode _progressCabin8txt;
        public MultilineBitmapTextNode _progressCabin7txt;
        public MultilineBitmapTextNode _progressCabin6txt;
        public MultilineBitmapTextNode _progressCabin5txt;
        public MultilineBitmapTextNode _progressCabin4txt;
        public MultilineBitmapTextNode _progressCabin3txt;
        public MultilineBitmapTextNode _progressCabin2txt;
        public MultilineBitmapTextNode _progressCabin1txt;
        public MultilineBitmapTextNode _progressCabin0txt;
        /// <summary>
        /// Content containers inside each door button, found as "doorsContainer".
        /// </summary>
        public ContainerNode _doors_2doorsdoor_4doorsContainer;
        public ContainerNode _doors_2doorsdoor_3doorsContainer;
        public ContainerNode _doors_2doorsdoor_2doorsContainer;
        public ContainerNode _doors_2doorsdoor_1doorsContainer;
        public ContainerNode _doors_2doorsdoor_0doorsContainer;
        public ContainerNode _doors_1doorsdoor_4doorsContainer;
        public ContainerNode _doors_1doorsdoor_3doorsContainer;
        public ContainerNode _doors_1doorsdoor_2doorsContainer;
        public ContainerNode _doors_1doorsdoor_1doorsContainer;
        public ContainerNode _doors_1doorsdoor_0doorsContainer;
        public ContainerNode _doors_3doorsdoor_4doorsContainer;
        public ContainerNode _doors_3doorsdoor_3doorsContainer;
        public ContainerNode _doors_3doorsdoor_2doorsContainer;
        public ContainerNode _doors_3doorsdoor_1doorsContainer;
        public ContainerNode _doors_3doorsdoor_0doorsContainer;
        public ContainerNode _doors_4doorsdoor_4doorsContainer;
        public ContainerNode _doors_4doorsdoor_3doorsContainer;
        public ContainerNode _doors_4doorsdoor_2doorsContainer;
        public ContainerNode _doors_4doorsdoor_1doorsContainer;
        public ContainerNode _doors_4doorsdoor_0doorsContainer;
        /// <summary>
        /// Frame containers inside each door button, found as "frameContainer".
        /// </summary>
        public ContainerNode _doors_2doorsdoor_4frameContainer;
        public ContainerNode _doors_2doorsdoor_3frameContainer;
        public ContainerNode _doors_2doorsdoor_2frameContainer;
        public ContainerNode _doors_2doorsdoor_1frameContainer;
        public ContainerNode _doors_2doorsdoor_0frameContainer;
        public ContainerNode _doors_1doorsdoor_4frameContainer;
        public ContainerNode _doors_1doorsdoor_3frameContainer;
        public ContainerNode _doors_1doorsdoor_2frameContainer;
        public ContainerNode _doors_1doorsdoor_1frameContainer;
        public ContainerNode _doors_1doorsdoor_0frameContainer;
        public ContainerNode _doors_3doorsdoor_4frameContainer;
        public ContainerNode _doors_3doorsdoor_3frameContainer;
        public ContainerNode _doors_3doorsdoor_2frameContainer;
        public ContainerNode _doors_3doorsdoor_1frameContainer;
        public ContainerNode _doors_3doorsdoor_0frameContainer;
        public ContainerNode _doors_4doorsdoor_4frameContainer;
        public ContainerNode _doors_4doorsdoor_3frameContainer;
        public ContainerNode _doors_4doorsdoor_2frameContainer;
        public ContainerNode _doors_4doorsdoor_1frameContainer;
        public ContainerNode _doors_4doorsdoor_0frameContainer;
        /// <summary>
        /// Shimmer controls inside each door button, found as "shimmer".
        /// </summary>
        public ControlNode _doors_2doorsdoor_4shimmer;
        public ControlNode _doors_2doorsdoor_3shimmer;
        public ControlNode _doors_2doorsdoor_2shimmer;
        public ControlNode _doors_2doorsdoor_1shimmer;
        public ControlNode _doors_2doorsdoor_0shimmer;
        public ControlNode _doors_1doorsdoor_4shimmer;
        public ControlNode _doors_1doorsdoor_3shimmer;
        public ControlNode _doors_1doorsdoor_2shimmer;
        public ControlNode _doors_1doorsdoor_1shimmer;
        public ControlNode _doors_1doorsdoor_0shimmer;
        public ControlNode _doors_3doorsdoor_4shimmer;
        public ControlNode _doors_3doorsdoor_3shimmer;
        public ControlNode _doors_3doorsdoor_2shimmer;
        public ControlNode _doors_3doorsdoor_1shimmer;
        public ControlNode _doors_3doorsdoor_0shimmer;
        public ControlNode _doors_4doorsdoor_4shimmer;
        public ControlNode _doors_4doorsdoor_3shimmer;
        public ControlNode _doors_4doorsdoor_2shimmer;
        public ControlNode _doors_4doorsdoor_1shimmer;
        public ControlNode _doors_4doorsdoor_0shimmer;

        /// <summary>
        /// Posts "intro" to the cabins node. SetIntroMode calls this, and the scene answering with
        /// "introFinished" raises IntroFinished through the filter.
        /// </summary>
        public void Cabins_Intro()
        {
            _cabins.PostStateMachineEvent("intro");
        }

        /// <summary>
        /// ResetTransitions calls this.
        /// </summary>
        public void Cabins_CabinStaticDefault()
        {
            _cabins.PostStateMachineEvent("cabinStaticDefault");
        }

        /// <summary>
        /// Fixed-name helpers for the three cabin change animations. ShowTransitionAnimation sends
        /// the same names through SendEvent, chosen by transition id.
        /// </summary>
        public void Cabins_CabinChange0()
        {
            _cabins.PostStateMachineEvent("cabinChange0");
        }

        public void Cabins_CabinChange1()
        {
            _cabins.PostStateMachineEvent("cabinChange1");
        }

        public void Cabins_CabinChange2()
        {
            _cabins.PostStateMachineEvent("cabinChange2");
        }

        /// <summary>
        /// Layout helpers of door group 2, which is cabin id 2 and row 1. SetDoorsAmount sends the
        /// same names to whichever group is current.
        /// </summary>
        public void Doors_2doors_5Doors()
        {
            _doors_2doors.PostStateMachineEvent("5_doors");
        }

        public void Doors_2doors_4Doors()
        {
            _doors_2doors.PostStateMachineEvent("4_doors");
        }

        public void Doors_2doors_3Doors()
        {
            _doors_2doors.PostStateMachineEvent("3_doors");
        }

        public void Doors_2doors_0Doors()
        {
            _doors_2doors.PostStateMachineEvent("0_doors");
        }

        /// <summary>
        /// Event helpers for door_4 of group 2. The animated reward names match the values of
        /// _pickResultsActions, the static names match _setDefaultDoorViewActions, and
        /// "reward_mole_static" has no key in that map.
        /// </summary>
        public void Doors_2doorsdoor_4_Up()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("up");
        }

        public void Doors_2doorsdoor_4_RewardMole()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_mole");
        }

        public void Doors_2doorsdoor_4_FinalRewardMole()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_2doorsdoor_4_RewardCard()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_card");
        }

        public void Doors_2doorsdoor_4_RewardGold()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_gold");
        }

        public void Doors_2doorsdoor_4_RewardLucy()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_2doorsdoor_4_RewardEmpty()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_empty");
        }

        public void Doors_2doorsdoor_4_RewardGems()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_gems");
        }

        public void Doors_2doorsdoor_4_RewardMoleStatic()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_2doorsdoor_4_RewardCardStatic()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_2doorsdoor_4_RewardGoldStatic()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_2doorsdoor_4_RewardLucyStatic()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_2doorsdoor_4_RewardEmptyStatic()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_2doorsdoor_4_RewardGemsStatic()
        {
            _doors_2doorsdoor_4.PostStateMachineEvent("reward_gems_static");
        }

        /// <summary>
        /// Shimmer helpers of this door. RunShimmersOnCabin sends "start_shimer" to a whole row at
        /// once instead.
        /// </summary>
        public void Doors_2doorsdoor_4shimmer_Default()
        {
            _doors_2doorsdoor_4shimmer.PostStateMachineEvent("default");
        }

        public void Doors_2doorsdoor_4shimmer_StartShimer()
        {
            _doors_2doorsdoor_4shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_3 of group 2.
        /// </summary>
        public void Doors_2doorsdoor_3_Up()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("up");
        }

        public void Doors_2doorsdoor_3_RewardMole()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_mole");
        }

        public void Doors_2doorsdoor_3_FinalRewardMole()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_2doorsdoor_3_RewardCard()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_card");
        }

        public void Doors_2doorsdoor_3_RewardGold()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_gold");
        }

        public void Doors_2doorsdoor_3_RewardLucy()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_2doorsdoor_3_RewardEmpty()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_empty");
        }

        public void Doors_2doorsdoor_3_RewardGems()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_gems");
        }

        public void Doors_2doorsdoor_3_RewardMoleStatic()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_2doorsdoor_3_RewardCardStatic()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_2doorsdoor_3_RewardGoldStatic()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_2doorsdoor_3_RewardLucyStatic()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_2doorsdoor_3_RewardEmptyStatic()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_2doorsdoor_3_RewardGemsStatic()
        {
            _doors_2doorsdoor_3.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_2doorsdoor_3shimmer_Default()
        {
            _doors_2doorsdoor_3shimmer.PostStateMachineEvent("default");
        }

        public void Doors_2doorsdoor_3shimmer_StartShimer()
        {
            _doors_2doorsdoor_3shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_2 of group 2.
        /// </summary>
        public void Doors_2doorsdoor_2_Up()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("up");
        }

        public void Doors_2doorsdoor_2_RewardMole()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_mole");
        }

        public void Doors_2doorsdoor_2_FinalRewardMole()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_2doorsdoor_2_RewardCard()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_card");
        }

        public void Doors_2doorsdoor_2_RewardGold()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_gold");
        }

        public void Doors_2doorsdoor_2_RewardLucy()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_2doorsdoor_2_RewardEmpty()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_empty");
        }

        public void Doors_2doorsdoor_2_RewardGems()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_gems");
        }

        public void Doors_2doorsdoor_2_RewardMoleStatic()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_2doorsdoor_2_RewardCardStatic()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_2doorsdoor_2_RewardGoldStatic()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_2doorsdoor_2_RewardLucyStatic()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_2doorsdoor_2_RewardEmptyStatic()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_2doorsdoor_2_RewardGemsStatic()
        {
            _doors_2doorsdoor_2.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_2doorsdoor_2shimmer_Default()
        {
            _doors_2doorsdoor_2shimmer.PostStateMachineEvent("default");
        }

        public void Doors_2doorsdoor_2shimmer_StartShimer()
        {
            _doors_2doorsdoor_2shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_1 of group 2.
        /// </summary>
        public void Doors_2doorsdoor_1_Up()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("up");
        }

        public void Doors_2doorsdoor_1_RewardMole()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_mole");
        }

        public void Doors_2doorsdoor_1_FinalRewardMole()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_2doorsdoor_1_RewardCard()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_card");
        }

        public void Doors_2doorsdoor_1_RewardGold()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_gold");
        }

        public void Doors_2doorsdoor_1_RewardLucy()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_2doorsdoor_1_RewardEmpty()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_empty");
        }

        public void Doors_2doorsdoor_1_RewardGems()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_gems");
        }

        public void Doors_2doorsdoor_1_RewardMoleStatic()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_2doorsdoor_1_RewardCardStatic()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_2doorsdoor_1_RewardGoldStatic()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_2doorsdoor_1_RewardLucyStatic()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_2doorsdoor_1_RewardEmptyStatic()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_2doorsdoor_1_RewardGemsStatic()
        {
            _doors_2doorsdoor_1.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_2doorsdoor_1shimmer_Default()
        {
            _doors_2doorsdoor_1shimmer.PostStateMachineEvent("default");
        }

        public void Doors_2doorsdoor_1shimmer_StartShimer()
        {
            _doors_2doorsdoor_1shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_0 of group 2, column 0 of row 1.
        /// </summary>
        public void Doors_2doorsdoor_0_Up()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("up");
        }

        public void Doors_2doorsdoor_0_RewardMole()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_mole");
        }

        public void Doors_2doorsdoor_0_FinalRewardMole()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_2doorsdoor_0_RewardCard()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_card");
        }

        public void Doors_2doorsdoor_0_RewardGold()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_gold");
        }

        public void Doors_2doorsdoor_0_RewardLucy()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_2doorsdoor_0_RewardEmpty()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_empty");
        }

        public void Doors_2doorsdoor_0_RewardGems()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_gems");
        }

        public void Doors_2doorsdoor_0_RewardMoleStatic()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_2doorsdoor_0_RewardCardStatic()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_2doorsdoor_0_RewardGoldStatic()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_2doorsdoor_0_RewardLucyStatic()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_2doorsdoor_0_RewardEmptyStatic()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_2doorsdoor_0_RewardGemsStatic()
        {
            _doors_2doorsdoor_0.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_2doorsdoor_0shimmer_Default()
        {
            _doors_2doorsdoor_0shimmer.PostStateMachineEvent("default");
        }

        public void Doors_2doorsdoor_0shimmer_StartShimer()
        {
            _doors_2doorsdoor_0shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Layout helpers of door group 1, which is cabin id 1 and row 0 in every door array.
        /// </summary>
        public void Doors_1doors_5Doors()
        {
            _doors_1doors.PostStateMachineEvent("5_doors");
        }

        public void Doors_1doors_4Doors()
        {
            _doors_1doors.PostStateMachineEvent("4_doors");
        }

        public void Doors_1doors_3Doors()
        {
            _doors_1doors.PostStateMachineEvent("3_doors");
        }

        public void Doors_1doors_0Doors()
        {
            _doors_1doors.PostStateMachineEvent("0_doors");
        }

        /// <summary>
        /// Door event helpers for group 1, starting with door_4, column 4 of row 0.
        /// </summary>
        public void Doors_1doorsdoor_4_Up()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("up");
        }

        public void Doors_1doorsdoor_4_RewardMole()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_mole");
        }

        public void Doors_1doorsdoor_4_FinalRewardMole()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_1doorsdoor_4_RewardCard()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_card");
        }

        public void Doors_1doorsdoor_4_RewardGold()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_gold");
        }

        public void Doors_1doorsdoor_4_RewardLucy()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_1doorsdoor_4_RewardEmpty()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_empty");
        }

        public void Doors_1doorsdoor_4_RewardGems()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_gems");
        }

        public void Doors_1doorsdoor_4_RewardMoleStatic()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_1doorsdoor_4_RewardCardStatic()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_1doorsdoor_4_RewardGoldStatic()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_1doorsdoor_4_RewardLucyStatic()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_1doorsdoor_4_RewardEmptyStatic()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_1doorsdoor_4_RewardGemsStatic()
        {
            _doors_1doorsdoor_4.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_1doorsdoor_4shimmer_Default()
        {
            _doors_1doorsdoor_4shimmer.PostStateMachineEvent("default");
        }

        public void Doors_1doorsdoor_4shimmer_StartShimer()
        {
            _doors_1doorsdoor_4shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_3 of group 1.
        /// </summary>
        public void Doors_1doorsdoor_3_Up()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("up");
        }

        public void Doors_1doorsdoor_3_RewardMole()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_mole");
        }

        public void Doors_1doorsdoor_3_FinalRewardMole()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_1doorsdoor_3_RewardCard()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_card");
        }

        public void Doors_1doorsdoor_3_RewardGold()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_gold");
        }

        public void Doors_1doorsdoor_3_RewardLucy()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_1doorsdoor_3_RewardEmpty()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_empty");
        }

        public void Doors_1doorsdoor_3_RewardGems()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_gems");
        }

        public void Doors_1doorsdoor_3_RewardMoleStatic()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_1doorsdoor_3_RewardCardStatic()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_1doorsdoor_3_RewardGoldStatic()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_1doorsdoor_3_RewardLucyStatic()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_1doorsdoor_3_RewardEmptyStatic()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_1doorsdoor_3_RewardGemsStatic()
        {
            _doors_1doorsdoor_3.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_1doorsdoor_3shimmer_Default()
        {
            _doors_1doorsdoor_3shimmer.PostStateMachineEvent("default");
        }

        public void Doors_1doorsdoor_3shimmer_StartShimer()
        {
            _doors_1doorsdoor_3shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_2 of group 1.
        /// </summary>
        public void Doors_1doorsdoor_2_Up()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("up");
        }

        public void Doors_1doorsdoor_2_RewardMole()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_mole");
        }

        public void Doors_1doorsdoor_2_FinalRewardMole()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_1doorsdoor_2_RewardCard()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_card");
        }

        public void Doors_1doorsdoor_2_RewardGold()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_gold");
        }

        public void Doors_1doorsdoor_2_RewardLucy()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_1doorsdoor_2_RewardEmpty()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_empty");
        }

        public void Doors_1doorsdoor_2_RewardGems()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_gems");
        }

        public void Doors_1doorsdoor_2_RewardMoleStatic()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_1doorsdoor_2_RewardCardStatic()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_1doorsdoor_2_RewardGoldStatic()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_1doorsdoor_2_RewardLucyStatic()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_1doorsdoor_2_RewardEmptyStatic()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_1doorsdoor_2_RewardGemsStatic()
        {
            _doors_1doorsdoor_2.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_1doorsdoor_2shimmer_Default()
        {
            _doors_1doorsdoor_2shimmer.PostStateMachineEvent("default");
        }

        public void Doors_1doorsdoor_2shimmer_StartShimer()
        {
            _doors_1doorsdoor_2shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_1 of group 1.
        /// </summary>
        public void Doors_1doorsdoor_1_Up()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("up");
        }

        public void Doors_1doorsdoor_1_RewardMole()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_mole");
        }

        public void Doors_1doorsdoor_1_FinalRewardMole()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_1doorsdoor_1_RewardCard()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_card");
        }

        public void Doors_1doorsdoor_1_RewardGold()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_gold");
        }

        public void Doors_1doorsdoor_1_RewardLucy()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_1doorsdoor_1_RewardEmpty()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_empty");
        }

        public void Doors_1doorsdoor_1_RewardGems()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_gems");
        }

        public void Doors_1doorsdoor_1_RewardMoleStatic()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_1doorsdoor_1_RewardCardStatic()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_1doorsdoor_1_RewardGoldStatic()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_1doorsdoor_1_RewardLucyStatic()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_1doorsdoor_1_RewardEmptyStatic()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_1doorsdoor_1_RewardGemsStatic()
        {
            _doors_1doorsdoor_1.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_1doorsdoor_1shimmer_Default()
        {
            _doors_1doorsdoor_1shimmer.PostStateMachineEvent("default");
        }

        public void Doors_1doorsdoor_1shimmer_StartShimer()
        {
            _doors_1doorsdoor_1shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_0 of group 1, the first button in _doorsOnActiveCabins.
        /// </summary>
        public void Doors_1doorsdoor_0_Up()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("up");
        }

        public void Doors_1doorsdoor_0_RewardMole()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_mole");
        }

        public void Doors_1doorsdoor_0_FinalRewardMole()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_1doorsdoor_0_RewardCard()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_card");
        }

        public void Doors_1doorsdoor_0_RewardGold()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_gold");
        }

        public void Doors_1doorsdoor_0_RewardLucy()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_1doorsdoor_0_RewardEmpty()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_empty");
        }

        public void Doors_1doorsdoor_0_RewardGems()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_gems");
        }

        public void Doors_1doorsdoor_0_RewardMoleStatic()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_1doorsdoor_0_RewardCardStatic()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_1doorsdoor_0_RewardGoldStatic()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_1doorsdoor_0_RewardLucyStatic()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_1doorsdoor_0_RewardEmptyStatic()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_1doorsdoor_0_RewardGemsStatic()
        {
            _doors_1doorsdoor_0.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_1doorsdoor_0shimmer_Default()
        {
            _doors_1doorsdoor_0shimmer.PostStateMachineEvent("default");
        }

        public void Doors_1doorsdoor_0shimmer_StartShimer()
        {
            _doors_1doorsdoor_0shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Posts "up" to the info button. Clicks on that button are forwarded through
        /// InfoButtonClicked.
        /// </summary>
        public void InfoButton_Up()
        {
            _infoButton.PostStateMachineEvent("up");
        }

        /// <summary>
        /// ProgressReset calls this.
        /// </summary>
        public void ProgressBar_Default()
        {
            _progressBar.PostStateMachineEvent("default");
        }

        /// <summary>
        /// ShowTransitionAnimation posts this after every transition.
        /// </summary>
        public void ProgressBar_Move0()
        {
            _progressBar.PostStateMachineEvent("move0");
        }

        /// <summary>
        /// Fixed state helpers for progress cabin 9. SetProgressCabin accepts any of these state
        /// names as its state argument instead.
        /// </summary>
        public void ProgressCabin9_DefaultActive()
        {
            _progressCabin9.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin9_GoldActive()
        {
            _progressCabin9.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin9_GoldDimmed()
        {
            _progressCabin9.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin9_DefaultDimmed()
        {
            _progressCabin9.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin9_DefaultGrandPrize()
        {
            _progressCabin9.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 8.
        /// </summary>
        public void ProgressCabin8_DefaultActive()
        {
            _progressCabin8.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin8_GoldActive()
        {
            _progressCabin8.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin8_GoldDimmed()
        {
            _progressCabin8.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin8_DefaultDimmed()
        {
            _progressCabin8.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin8_DefaultGrandPrize()
        {
            _progressCabin8.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 7.
        /// </summary>
        public void ProgressCabin7_DefaultActive()
        {
            _progressCabin7.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin7_GoldActive()
        {
            _progressCabin7.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin7_GoldDimmed()
        {
            _progressCabin7.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin7_DefaultDimmed()
        {
            _progressCabin7.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin7_DefaultGrandPrize()
        {
            _progressCabin7.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 6.
        /// </summary>
        public void ProgressCabin6_DefaultActive()
        {
            _progressCabin6.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin6_GoldActive()
        {
            _progressCabin6.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin6_GoldDimmed()
        {
            _progressCabin6.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin6_DefaultDimmed()
        {
            _progressCabin6.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin6_DefaultGrandPrize()
        {
            _progressCabin6.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 5, whose text PrepareProgresBeforeAnimation clears.
        /// </summary>
        public void ProgressCabin5_DefaultActive()
        {
            _progressCabin5.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin5_GoldActive()
        {
            _progressCabin5.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin5_GoldDimmed()
        {
            _progressCabin5.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin5_DefaultDimmed()
        {
            _progressCabin5.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin5_DefaultGrandPrize()
        {
            _progressCabin5.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 4, whose text HideCurrentMilestoneReward clears.
        /// </summary>
        public void ProgressCabin4_DefaultActive()
        {
            _progressCabin4.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin4_GoldActive()
        {
            _progressCabin4.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin4_GoldDimmed()
        {
            _progressCabin4.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin4_DefaultDimmed()
        {
            _progressCabin4.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin4_DefaultGrandPrize()
        {
            _progressCabin4.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 3.
        /// </summary>
        public void ProgressCabin3_DefaultActive()
        {
            _progressCabin3.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin3_GoldActive()
        {
            _progressCabin3.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin3_GoldDimmed()
        {
            _progressCabin3.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin3_DefaultDimmed()
        {
            _progressCabin3.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin3_DefaultGrandPrize()
        {
            _progressCabin3.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 2.
        /// </summary>
        public void ProgressCabin2_DefaultActive()
        {
            _progressCabin2.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin2_GoldActive()
        {
            _progressCabin2.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin2_GoldDimmed()
        {
            _progressCabin2.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin2_DefaultDimmed()
        {
            _progressCabin2.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin2_DefaultGrandPrize()
        {
            _progressCabin2.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 1.
        /// </summary>
        public void ProgressCabin1_DefaultActive()
        {
            _progressCabin1.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin1_GoldActive()
        {
            _progressCabin1.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin1_GoldDimmed()
        {
            _progressCabin1.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin1_DefaultDimmed()
        {
            _progressCabin1.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin1_DefaultGrandPrize()
        {
            _progressCabin1.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Same five states for progress cabin 0, index 0 of _progressCabins.
        /// </summary>
        public void ProgressCabin0_DefaultActive()
        {
            _progressCabin0.PostStateMachineEvent("defaultActive");
        }

        public void ProgressCabin0_GoldActive()
        {
            _progressCabin0.PostStateMachineEvent("goldActive");
        }

        public void ProgressCabin0_GoldDimmed()
        {
            _progressCabin0.PostStateMachineEvent("goldDimmed");
        }

        public void ProgressCabin0_DefaultDimmed()
        {
            _progressCabin0.PostStateMachineEvent("defaultDimmed");
        }

        public void ProgressCabin0_DefaultGrandPrize()
        {
            _progressCabin0.PostStateMachineEvent("defaultGrandPrize");
        }

        /// <summary>
        /// Helpers for the control found inside the explosion render target.
        /// </summary>
        public void Explosion_render_Default()
        {
            _explosion_render.PostStateMachineEvent("default");
        }

        public void Explosion_render_Show()
        {
            _explosion_render.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Helpers for the control found inside the mole render target.
        /// </summary>
        public void Render_mole_Default()
        {
            _render_mole.PostStateMachineEvent("default");
        }

        public void Render_mole_Start()
        {
            _render_mole.PostStateMachineEvent("start");
        }

        /// <summary>
        /// Helpers for the control found inside the final mole render target.
        /// </summary>
        public void Render_finalMole_Default()
        {
            _render_finalMole.PostStateMachineEvent("default");
        }

        public void Render_finalMole_Start()
        {
            _render_finalMole.PostStateMachineEvent("start");
        }

        /// <summary>
        /// Helpers for the shimmer sound control.
        /// </summary>
        public void Sound_shimmer_Default()
        {
            _sound_shimmer.PostStateMachineEvent("default");
        }

        /// <summary>
        /// RunShimmersOnCabin calls this after starting the shimmers of a row.
        /// </summary>
        public void Sound_shimmer_StartSound()
        {
            _sound_shimmer.PostStateMachineEvent("start_sound");
        }

        /// <summary>
        /// Layout helpers of door group 3, which is cabin id 3 and row 2.
        /// </summary>
        public void Doors_3doors_5Doors()
        {
            _doors_3doors.PostStateMachineEvent("5_doors");
        }

        public void Doors_3doors_4Doors()
        {
            _doors_3doors.PostStateMachineEvent("4_doors");
        }

        public void Doors_3doors_3Doors()
        {
            _doors_3doors.PostStateMachineEvent("3_doors");
        }

        public void Doors_3doors_0Doors()
        {
            _doors_3doors.PostStateMachineEvent("0_doors");
        }

        /// <summary>
        /// Door event helpers for group 3, starting with door_4.
        /// </summary>
        public void Doors_3doorsdoor_4_Up()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("up");
        }

        public void Doors_3doorsdoor_4_RewardMole()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_mole");
        }

        public void Doors_3doorsdoor_4_FinalRewardMole()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_3doorsdoor_4_RewardCard()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_card");
        }

        public void Doors_3doorsdoor_4_RewardGold()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_gold");
        }

        public void Doors_3doorsdoor_4_RewardLucy()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_3doorsdoor_4_RewardEmpty()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_empty");
        }

        public void Doors_3doorsdoor_4_RewardGems()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_gems");
        }

        public void Doors_3doorsdoor_4_RewardMoleStatic()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_3doorsdoor_4_RewardCardStatic()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_3doorsdoor_4_RewardGoldStatic()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_3doorsdoor_4_RewardLucyStatic()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_3doorsdoor_4_RewardEmptyStatic()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_3doorsdoor_4_RewardGemsStatic()
        {
            _doors_3doorsdoor_4.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_3doorsdoor_4shimmer_Default()
        {
            _doors_3doorsdoor_4shimmer.PostStateMachineEvent("default");
        }

        public void Doors_3doorsdoor_4shimmer_StartShimer()
        {
            _doors_3doorsdoor_4shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_3 of group 3.
        /// </summary>
        public void Doors_3doorsdoor_3_Up()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("up");
        }

        public void Doors_3doorsdoor_3_RewardMole()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_mole");
        }

        public void Doors_3doorsdoor_3_FinalRewardMole()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_3doorsdoor_3_RewardCard()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_card");
        }

        public void Doors_3doorsdoor_3_RewardGold()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_gold");
        }

        public void Doors_3doorsdoor_3_RewardLucy()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_3doorsdoor_3_RewardEmpty()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_empty");
        }

        public void Doors_3doorsdoor_3_RewardGems()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_gems");
        }

        public void Doors_3doorsdoor_3_RewardMoleStatic()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_3doorsdoor_3_RewardCardStatic()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_3doorsdoor_3_RewardGoldStatic()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_3doorsdoor_3_RewardLucyStatic()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_3doorsdoor_3_RewardEmptyStatic()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_3doorsdoor_3_RewardGemsStatic()
        {
            _doors_3doorsdoor_3.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_3doorsdoor_3shimmer_Default()
        {
            _doors_3doorsdoor_3shimmer.PostStateMachineEvent("default");
        }

        public void Doors_3doorsdoor_3shimmer_StartShimer()
        {
            _doors_3doorsdoor_3shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_2 of group 3.
        /// </summary>
        public void Doors_3doorsdoor_2_Up()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("up");
        }

        public void Doors_3doorsdoor_2_RewardMole()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_mole");
        }

        public void Doors_3doorsdoor_2_FinalRewardMole()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_3doorsdoor_2_RewardCard()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_card");
        }

        public void Doors_3doorsdoor_2_RewardGold()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_gold");
        }

        public void Doors_3doorsdoor_2_RewardLucy()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_3doorsdoor_2_RewardEmpty()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_empty");
        }

        public void Doors_3doorsdoor_2_RewardGems()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_gems");
        }

        public void Doors_3doorsdoor_2_RewardMoleStatic()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_3doorsdoor_2_RewardCardStatic()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_3doorsdoor_2_RewardGoldStatic()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_3doorsdoor_2_RewardLucyStatic()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_3doorsdoor_2_RewardEmptyStatic()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_3doorsdoor_2_RewardGemsStatic()
        {
            _doors_3doorsdoor_2.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_3doorsdoor_2shimmer_Default()
        {
            _doors_3doorsdoor_2shimmer.PostStateMachineEvent("default");
        }

        public void Doors_3doorsdoor_2shimmer_StartShimer()
        {
            _doors_3doorsdoor_2shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_1 of group 3.
        /// </summary>
        public void Doors_3doorsdoor_1_Up()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("up");
        }

        public void Doors_3doorsdoor_1_RewardMole()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_mole");
        }

        public void Doors_3doorsdoor_1_FinalRewardMole()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_3doorsdoor_1_RewardCard()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_card");
        }

        public void Doors_3doorsdoor_1_RewardGold()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_gold");
        }

        public void Doors_3doorsdoor_1_RewardLucy()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_3doorsdoor_1_RewardEmpty()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_empty");
        }

        public void Doors_3doorsdoor_1_RewardGems()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_gems");
        }

        public void Doors_3doorsdoor_1_RewardMoleStatic()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_3doorsdoor_1_RewardCardStatic()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_3doorsdoor_1_RewardGoldStatic()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_3doorsdoor_1_RewardLucyStatic()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_3doorsdoor_1_RewardEmptyStatic()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_3doorsdoor_1_RewardGemsStatic()
        {
            _doors_3doorsdoor_1.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_3doorsdoor_1shimmer_Default()
        {
            _doors_3doorsdoor_1shimmer.PostStateMachineEvent("default");
        }

        public void Doors_3doorsdoor_1shimmer_StartShimer()
        {
            _doors_3doorsdoor_1shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_0 of group 3.
        /// </summary>
        public void Doors_3doorsdoor_0_Up()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("up");
        }

        public void Doors_3doorsdoor_0_RewardMole()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_mole");
        }

        public void Doors_3doorsdoor_0_FinalRewardMole()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_3doorsdoor_0_RewardCard()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_card");
        }

        public void Doors_3doorsdoor_0_RewardGold()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_gold");
        }

        public void Doors_3doorsdoor_0_RewardLucy()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_3doorsdoor_0_RewardEmpty()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_empty");
        }

        public void Doors_3doorsdoor_0_RewardGems()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_gems");
        }

        public void Doors_3doorsdoor_0_RewardMoleStatic()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_3doorsdoor_0_RewardCardStatic()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_3doorsdoor_0_RewardGoldStatic()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_3doorsdoor_0_RewardLucyStatic()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_3doorsdoor_0_RewardEmptyStatic()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_3doorsdoor_0_RewardGemsStatic()
        {
            _doors_3doorsdoor_0.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_3doorsdoor_0shimmer_Default()
        {
            _doors_3doorsdoor_0shimmer.PostStateMachineEvent("default");
        }

        public void Doors_3doorsdoor_0shimmer_StartShimer()
        {
            _doors_3doorsdoor_0shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Layout helpers of door group 4, which is cabin id 4 and row 3, the last row of the door
        /// arrays.
        /// </summary>
        public void Doors_4doors_5Doors()
        {
            _doors_4doors.PostStateMachineEvent("5_doors");
        }

        public void Doors_4doors_4Doors()
        {
            _doors_4doors.PostStateMachineEvent("4_doors");
        }

        public void Doors_4doors_3Doors()
        {
            _doors_4doors.PostStateMachineEvent("3_doors");
        }

        public void Doors_4doors_0Doors()
        {
            _doors_4doors.PostStateMachineEvent("0_doors");
        }

        /// <summary>
        /// Door event helpers for group 4, starting with door_4, the last button of the last row.
        /// </summary>
        public void Doors_4doorsdoor_4_Up()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("up");
        }

        public void Doors_4doorsdoor_4_RewardMole()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_mole");
        }

        public void Doors_4doorsdoor_4_FinalRewardMole()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_4doorsdoor_4_RewardCard()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_card");
        }

        public void Doors_4doorsdoor_4_RewardGold()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_gold");
        }

        public void Doors_4doorsdoor_4_RewardLucy()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_4doorsdoor_4_RewardEmpty()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_empty");
        }

        public void Doors_4doorsdoor_4_RewardGems()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_gems");
        }

        public void Doors_4doorsdoor_4_RewardMoleStatic()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_4doorsdoor_4_RewardCardStatic()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_4doorsdoor_4_RewardGoldStatic()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_4doorsdoor_4_RewardLucyStatic()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_4doorsdoor_4_RewardEmptyStatic()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_4doorsdoor_4_RewardGemsStatic()
        {
            _doors_4doorsdoor_4.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_4doorsdoor_4shimmer_Default()
        {
            _doors_4doorsdoor_4shimmer.PostStateMachineEvent("default");
        }

        public void Doors_4doorsdoor_4shimmer_StartShimer()
        {
            _doors_4doorsdoor_4shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_3 of group 4.
        /// </summary>
        public void Doors_4doorsdoor_3_Up()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("up");
        }

        public void Doors_4doorsdoor_3_RewardMole()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_mole");
        }

        public void Doors_4doorsdoor_3_FinalRewardMole()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_4doorsdoor_3_RewardCard()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_card");
        }

        public void Doors_4doorsdoor_3_RewardGold()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_gold");
        }

        public void Doors_4doorsdoor_3_RewardLucy()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_4doorsdoor_3_RewardEmpty()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_empty");
        }

        public void Doors_4doorsdoor_3_RewardGems()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_gems");
        }

        public void Doors_4doorsdoor_3_RewardMoleStatic()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_4doorsdoor_3_RewardCardStatic()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_4doorsdoor_3_RewardGoldStatic()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_4doorsdoor_3_RewardLucyStatic()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_4doorsdoor_3_RewardEmptyStatic()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_4doorsdoor_3_RewardGemsStatic()
        {
            _doors_4doorsdoor_3.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_4doorsdoor_3shimmer_Default()
        {
            _doors_4doorsdoor_3shimmer.PostStateMachineEvent("default");
        }

        public void Doors_4doorsdoor_3shimmer_StartShimer()
        {
            _doors_4doorsdoor_3shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_2 of group 4.
        /// </summary>
        public void Doors_4doorsdoor_2_Up()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("up");
        }

        public void Doors_4doorsdoor_2_RewardMole()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_mole");
        }

        public void Doors_4doorsdoor_2_FinalRewardMole()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_4doorsdoor_2_RewardCard()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_card");
        }

        public void Doors_4doorsdoor_2_RewardGold()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_gold");
        }

        public void Doors_4doorsdoor_2_RewardLucy()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_4doorsdoor_2_RewardEmpty()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_empty");
        }

        public void Doors_4doorsdoor_2_RewardGems()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_gems");
        }

        public void Doors_4doorsdoor_2_RewardMoleStatic()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_4doorsdoor_2_RewardCardStatic()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_4doorsdoor_2_RewardGoldStatic()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_4doorsdoor_2_RewardLucyStatic()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_4doorsdoor_2_RewardEmptyStatic()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_4doorsdoor_2_RewardGemsStatic()
        {
            _doors_4doorsdoor_2.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_4doorsdoor_2shimmer_Default()
        {
            _doors_4doorsdoor_2shimmer.PostStateMachineEvent("default");
        }

        public void Doors_4doorsdoor_2shimmer_StartShimer()
        {
            _doors_4doorsdoor_2shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_1 of group 4.
        /// </summary>
        public void Doors_4doorsdoor_1_Up()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("up");
        }

        public void Doors_4doorsdoor_1_RewardMole()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_mole");
        }

        public void Doors_4doorsdoor_1_FinalRewardMole()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_4doorsdoor_1_RewardCard()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_card");
        }

        public void Doors_4doorsdoor_1_RewardGold()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_gold");
        }

        public void Doors_4doorsdoor_1_RewardLucy()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_4doorsdoor_1_RewardEmpty()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_empty");
        }

        public void Doors_4doorsdoor_1_RewardGems()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_gems");
        }

        public void Doors_4doorsdoor_1_RewardMoleStatic()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_4doorsdoor_1_RewardCardStatic()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_4doorsdoor_1_RewardGoldStatic()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_4doorsdoor_1_RewardLucyStatic()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_4doorsdoor_1_RewardEmptyStatic()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_4doorsdoor_1_RewardGemsStatic()
        {
            _doors_4doorsdoor_1.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_4doorsdoor_1shimmer_Default()
        {
            _doors_4doorsdoor_1shimmer.PostStateMachineEvent("default");
        }

        public void Doors_4doorsdoor_1shimmer_StartShimer()
        {
            _doors_4doorsdoor_1shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Same set of door events for door_0 of group 4.
        /// </summary>
        public void Doors_4doorsdoor_0_Up()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("up");
        }

        public void Doors_4doorsdoor_0_RewardMole()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_mole");
        }

        public void Doors_4doorsdoor_0_FinalRewardMole()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("final_reward_mole");
        }

        public void Doors_4doorsdoor_0_RewardCard()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_card");
        }

        public void Doors_4doorsdoor_0_RewardGold()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_gold");
        }

        public void Doors_4doorsdoor_0_RewardLucy()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_lucy");
        }

        public void Doors_4doorsdoor_0_RewardEmpty()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_empty");
        }

        public void Doors_4doorsdoor_0_RewardGems()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_gems");
        }

        public void Doors_4doorsdoor_0_RewardMoleStatic()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_mole_static");
        }

        public void Doors_4doorsdoor_0_RewardCardStatic()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_card_static");
        }

        public void Doors_4doorsdoor_0_RewardGoldStatic()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_gold_static");
        }

        public void Doors_4doorsdoor_0_RewardLucyStatic()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_lucy_static");
        }

        public void Doors_4doorsdoor_0_RewardEmptyStatic()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_empty_static");
        }

        public void Doors_4doorsdoor_0_RewardGemsStatic()
        {
            _doors_4doorsdoor_0.PostStateMachineEvent("reward_gems_static");
        }

        public void Doors_4doorsdoor_0shimmer_Default()
        {
            _doors_4doorsdoor_0shimmer.PostStateMachineEvent("default");
        }

        public void Doors_4doorsdoor_0shimmer_StartShimer()
        {
            _doors_4doorsdoor_0shimmer.PostStateMachineEvent("start_shimer");
        }

        /// <summary>
        /// Resolves every scene field by id, from the outside in. Each parent is assigned before it
        /// is searched for its children, because nested ids such as "doors", "door_0", "txt" and
        /// "shimmer" repeat under many parents and are only unique inside their parent.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Everything else is found under this node, either directly or through nodes found
            // beneath it.
            _cabins = _sceneObject.FindById<ControlNode>("cabins");
            _backGroundDefault = _cabins.FindById<SpriteNode>("backGroundDefault");
            _backGround = _cabins.FindById<ContainerNode>("backGround");
            _joint_0 = _cabins.FindById<ContainerNode>("joint_0");
            _joint_1 = _cabins.FindById<ContainerNode>("joint_1");
            _joint_2 = _cabins.FindById<ContainerNode>("joint_2");
            _cabin_2 = _cabins.FindById<ContainerNode>("cabin_2");
            _cabin_1 = _cabins.FindById<ContainerNode>("cabin_1");
            _cabin_0 = _cabins.FindById<ContainerNode>("cabin_0");
            _doors_0 = _cabins.FindById<ContainerNode>("doors_0");
            _doors_2 = _cabins.FindById<ContainerNode>("doors_2");
            _doors_1 = _cabins.FindById<ContainerNode>("doors_1");
            _logoImageDefault = _cabins.FindById<SpriteNode>("logoImageDefault");
            _logoImageHolder = _cabins.FindById<ContainerNode>("logoImageHolder");
            _keysCount = _cabins.FindById<MultilineBitmapTextNode>("keysCount");
            _cardsHolder = _cabins.FindById<ContainerNode>("cardsHolder");
            _plusConteiner = _cabins.FindById<Monosyne.Scene.V3.Layout.SpriteLayoutElementNode>("plusConteiner");
            _amountTxt = _cabins.FindById<MultilineBitmapTextNode>("AmountTxt");
            _infoButton = _cabins.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("infoButton");
            _progressBar = _cabins.FindById<ControlNode>("progressBar");
            _cabinsAmount = _cabins.FindById<BitmapTextNode>("cabinsAmount");
            _explosion = _cabins.FindById<RenderTargetNode>("explosion");
            _mole = _cabins.FindById<RenderTargetNode>("mole");
            _finalMole = _cabins.FindById<RenderTargetNode>("finalMole");
            _sound_shimmer = _cabins.FindById<ControlNode>("sound_shimmer");
            _joint_3 = _cabins.FindById<ContainerNode>("joint_3");
            _cabin_3 = _cabins.FindById<ContainerNode>("cabin_3");
            _doors_3 = _cabins.FindById<ContainerNode>("doors_3");
            _joint_4 = _cabins.FindById<ContainerNode>("joint_4");
            _cabin_4 = _cabins.FindById<ContainerNode>("cabin_4");
            _doors_4 = _cabins.FindById<ContainerNode>("doors_4");
            _joint_5 = _cabins.FindById<ContainerNode>("joint_5");
            _cabin_5 = _cabins.FindById<ContainerNode>("cabin_5");
            _doors_5 = _cabins.FindById<ContainerNode>("doors_5");
            // Progress cabins and defaultCabin are searched under _progressBar, so _progressBar
            // must be assigned first.
            _progressCabin9 = _progressBar.FindById<ControlNode>("progressCabin9");
            _progressCabin8 = _progressBar.FindById<ControlNode>("progressCabin8");
            _progressCabin7 = _progressBar.FindById<ControlNode>("progressCabin7");
            _progressCabin6 = _progressBar.FindById<ControlNode>("progressCabin6");
            _progressCabin5 = _progressBar.FindById<ControlNode>("progressCabin5");
            _progressCabin4 = _progressBar.FindById<ControlNode>("progressCabin4");
            _progressCabin3 = _progressBar.FindById<ControlNode>("progressCabin3");
            _progressCabin2 = _progressBar.FindById<ControlNode>("progressCabin2");
            _progressCabin1 = _progressBar.FindById<ControlNode>("progressCabin1");
            _defaultCabin = _progressBar.FindById<ContainerNode>("defaultCabin");
            _progressCabin0 = _progressBar.FindById<ControlNode>("progressCabin0");
            // The three render controls are searched inside their render targets, which were
            // assigned just above.
            _explosion_render = _explosion.FindById<ControlNode>("explosion_render");
            _render_mole = _mole.FindById<ControlNode>("render_mole");
            _render_finalMole = _finalMole.FindById<ControlNode>("render_finalMole");
            // The same ids "doorsContainer" and "frameContainer" are looked up under each of
            // doors_0 to doors_5.
            _doors_0doorsContainer = _doors_0.FindById<ContainerNode>("doorsContainer");
            _doors_2doorsContainer = _doors_2.FindById<ContainerNode>("doorsContainer");
            _doors_1doorsContainer = _doors_1.FindById<ContainerNode>("doorsContainer");
            _doors_3doorsContainer = _doors_3.FindById<ContainerNode>("doorsContainer");
            _doors_4doorsContainer = _doors_4.FindById<ContainerNode>("doorsContainer");
            _doors_5doorsContainer = _doors_5.FindById<ContainerNode>("doorsContainer");
            _doors_0frameContainer = _doors_0.FindById<ContainerNode>("frameContainer");
            _doors_2frameContainer = _doors_2.FindById<ContainerNode>("frameContainer");
            _doors_1frameContainer = _doors_1.FindById<ContainerNode>("frameContainer");
            _doors_3frameContainer = _doors_3.FindById<ContainerNode>("frameContainer");
            _doors_4frameContainer = _doors_4.FindById<ContainerNode>("frameContainer");
            _doors_5frameContainer = _doors_5.FindById<ContainerNode>("frameContainer");
            // "doors" exists under doors_1 to doors_4 only, and these four controls become the
            // parents of the door buttons.
            _doors_2doors = _doors_2.FindById<ControlNode>("doors");
            _doors_1doors = _doors_1.FindById<ControlNode>("doors");
            _doors_3doors = _doors_3.FindById<ControlNode>("doors");
            _doors_4doors = _doors_4.FindById<ControlNode>("doors");
            // Buttons door_0 to door_4 are found under each group's "doors" control. The
            // containers and shimmers below are then searched inside each button.
            _doors_2doorsdoor_4 = _doors_2doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_4");
            _doors_1doorsdoor_4 = _doors_1doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_4");
            _doors_3doorsdoor_4 = _doors_3doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_4");
            _doors_4doorsdoor_4 = _doors_4doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_4");
            _doors_2doorsdoor_3 = _doors_2doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_3");
            _doors_1doorsdoor_3 = _doors_1doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_3");
            _doors_3doorsdoor_3 = _doors_3doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_3");
            _doors_4doorsdoor_3 = _doors_4doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_3");
            _doors_2doorsdoor_2 = _doors_2doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_2");
            _doors_1doorsdoor_2 = _doors_1doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_2");
            _doors_3doorsdoor_2 = _doors_3doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_2");
            _doors_4doorsdoor_2 = _doors_4doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_2");
            _doors_2doorsdoor_1 = _doors_2doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_1");
            _doors_1doorsdoor_1 = _doors_1doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_1");
            _doors_3doorsdoor_1 = _doors_3doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_1");
            _doors_4doorsdoor_1 = _doors_4doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_1");
            _doors_2doorsdoor_0 = _doors_2doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_0");
            _doors_1doorsdoor_0 = _doors_1doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_0");
            _doors_3doorsdoor_0 = _doors_3doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_0");
            _doors_4doorsdoor_0 = _doors_4doors.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("door_0");
            // The id "txt" is resolved separately inside each progress cabin.
            _progressCabin9txt = _progressCabin9.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin8txt = _progressCabin8.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin7txt = _progressCabin7.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin6txt = _progressCabin6.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin5txt = _progressCabin5.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin4txt = _progressCabin4.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin3txt = _progressCabin3.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin2txt = _progressCabin2.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin1txt = _progressCabin1.FindById<MultilineBitmapTextNode>("txt");
            _progressCabin0txt = _progressCabin0.FindById<MultilineBitmapTextNode>("txt");
            // Door content containers are searched inside the door buttons assigned above.
            _doors_2doorsdoor_4doorsContainer = _doors_2doorsdoor_4.FindById<ContainerNode>("doorsContainer");
            _doors_2doorsdoor_3doorsContainer = _doors_2doorsdoor_3.FindById<ContainerNode>("doorsContainer");
            _doors_2doorsdoor_2doorsContainer = _doors_2doorsdoor_2.FindById<ContainerNode>("doorsContainer");
            _doors_2doorsdoor_1doorsContainer = _doors_2doorsdoor_1.FindById<ContainerNode>("doorsContainer");
            _doors_2doorsdoor_0doorsContainer = _doors_2doorsdoor_0.FindById<ContainerNode>("doorsContainer");
            _doors_1doorsdoor_4doorsContainer = _doors_1doorsdoor_4.FindById<ContainerNode>("doorsContainer");
            _doors_1doorsdoor_3doorsContainer = _doors_1doorsdoor_3.FindById<ContainerNode>("doorsContainer");
            _doors_1doorsdoor_2doorsContainer = _doors_1doorsdoor_2.FindById<ContainerNode>("doorsContainer");
            _doors_1doorsdoor_1doorsContainer = _doors_1doorsdoor_1.FindById<ContainerNode>("doorsContainer");
            _doors_1doorsdoor_0doorsContainer = _doors_1doorsdoor_0.FindById<ContainerNode>("doorsContainer");
            _doors_3doorsdoor_4doorsContainer = _doors_3doorsdoor_4.FindById<ContainerNode>("doorsContainer");
            _doors_3doorsdoor_3doorsContainer = _doors_3doorsdoor_3.FindById<ContainerNode>("doorsContainer");
            _doors_3doorsdoor_2doorsContainer = _doors_3doorsdoor_2.FindById<ContainerNode>("doorsContainer");
            _doors_3doorsdoor_1doorsContainer = _doors_3doorsdoor_1.FindById<ContainerNode>("doorsContainer");
            _doors_3doorsdoor_0doorsContainer = _doors_3doorsdoor_0.FindById<ContainerNode>("doorsContainer");
            _doors_4doorsdoor_4doorsContainer = _doors_4doorsdoor_4.FindById<ContainerNode>("doorsContainer");
            _doors_4doorsdoor_3doorsContainer = _doors_4doorsdoor_3.FindById<ContainerNode>("doorsContainer");
            _doors_4doorsdoor_2doorsContainer = _doors_4doorsdoor_2.FindById<ContainerNode>("doorsContainer");
            _doors_4doorsdoor_1doorsContainer = _doors_4doorsdoor_1.FindById<ContainerNode>("doorsContainer");
            _doors_4doorsdoor_0doorsContainer = _doors_4doorsdoor_0.FindById<ContainerNode>("doorsContainer");
            // Frame containers are searched inside the same door buttons.
            _doors_2doorsdoor_4frameContainer = _doors_2doorsdoor_4.FindById<ContainerNode>("frameContainer");
            _doors_2doorsdoor_3frameContainer = _doors_2doorsdoor_3.FindById<ContainerNode>("frameContainer");
            _doors_2doorsdoor_2frameContainer = _doors_2doorsdoor_2.FindById<ContainerNode>("frameContainer");
            _doors_2doorsdoor_1frameContainer = _doors_2doorsdoor_1.FindById<ContainerNode>("frameContainer");
            _doors_2doorsdoor_0frameContainer = _doors_2doorsdoor_0.FindById<ContainerNode>("frameContainer");
            _doors_1doorsdoor_4frameContainer = _doors_1doorsdoor_4.FindById<ContainerNode>("frameContainer");
            _doors_1doorsdoor_3frameContainer = _doors_1doorsdoor_3.FindById<ContainerNode>("frameContainer");
            _doors_1doorsdoor_2frameContainer = _doors_1doorsdoor_2.FindById<ContainerNode>("frameContainer");
            _doors_1doorsdoor_1frameContainer = _doors_1doorsdoor_1.FindById<ContainerNode>("frameContainer");
            _doors_1doorsdoor_0frameContainer = _doors_1doorsdoor_0.FindById<ContainerNode>("frameContainer");
            _doors_3doorsdoor_4frameContainer = _doors_3doorsdoor_4.FindById<ContainerNode>("frameContainer");
            _doors_3doorsdoor_3frameContainer = _doors_3doorsdoor_3.FindById<ContainerNode>("frameContainer");
            _doors_3doorsdoor_2frameContainer = _doors_3doorsdoor_2.FindById<ContainerNode>("frameContainer");
            _doors_3doorsdoor_1frameContainer = _doors_3doorsdoor_1.FindById<ContainerNode>("frameContainer");
            _doors_3doorsdoor_0frameContainer = _doors_3doorsdoor_0.FindById<ContainerNode>("frameContainer");
            _doors_4doorsdoor_4frameContainer = _doors_4doorsdoor_4.FindById<ContainerNode>("frameContainer");
            _doors_4doorsdoor_3frameContainer = _doors_4doorsdoor_3.FindById<ContainerNode>("frameContainer");
            _doors_4doorsdoor_2frameContainer = _doors_4doorsdoor_2.FindById<ContainerNode>("frameContainer");
            _doors_4doorsdoor_1frameContainer = _doors_4doorsdoor_1.FindById<ContainerNode>("frameContainer");
            _doors_4doorsdoor_0frameContainer = _doors_4doorsdoor_0.FindById<ContainerNode>("frameContainer");
            // Shimmer controls are searched inside the same door buttons.
            _doors_2doorsdoor_4shimmer = _doors_2doorsdoor_4.FindById<ControlNode>("shimmer");
            _doors_2doorsdoor_3shimmer = _doors_2doorsdoor_3.FindById<ControlNode>("shimmer");
            _doors_2doorsdoor_2shimmer = _doors_2doorsdoor_2.FindById<ControlNode>("shimmer");
            _doors_2doorsdoor_1shimmer = _doors_2doorsdoor_1.FindById<ControlNode>("shimmer");
            _doors_2doorsdoor_0shimmer = _doors_2doorsdoor_0.FindById<ControlNode>("shimmer");
            _doors_1doorsdoor_4shimmer = _doors_1doorsdoor_4.FindById<ControlNode>("shimmer");
            _doors_1doorsdoor_3shimmer = _doors_1doorsdoor_3.FindById<ControlNode>("shimmer");
            _doors_1doorsdoor_2shimmer = _doors_1doorsdoor_2.FindById<ControlNode>("shimmer");
            _doors_1doorsdoor_1shimmer = _doors_1doorsdoor_1.FindById<ControlNode>("shimmer");
            _doors_1doorsdoor_0shimmer = _doors_1doorsdoor_0.FindById<ControlNode>("shimmer");
            _doors_3doorsdoor_4shimmer = _doors_3doorsdoor_4.FindById<ControlNode>("shimmer");
            _doors_3doorsdoor_3shimmer = _doors_3doorsdoor_3.FindById<ControlNode>("shimmer");
            _doors_3doorsdoor_2shimmer = _doors_3doorsdoor_2.FindById<ControlNode>("shimmer");
            _doors_3doorsdoor_1shimmer = _doors_3doorsdoor_1.FindById<ControlNode>("shimmer");
            _doors_3doorsdoor_0shimmer = _doors_3doorsdoor_0.FindById<ControlNode>("shimmer");
            _doors_4doorsdoor_4shimmer = _doors_4doorsdoor_4.FindById<ControlNode>("shimmer");
            _doors_4doorsdoor_3shimmer = _doors_4doorsdoor_3.FindById<ControlNode>("shimmer");
            _doors_4doorsdoor_2shimmer = _doors_4doorsdoor_2.FindById<ControlNode>("shimmer");
            _doors_4doorsdoor_1shimmer = _doors_4doorsdoor_1.FindById<ControlNode>("shimmer");
            _doors_4doorsdoor_0shimmer = _doors_4doorsdoor_0.FindById<ControlNode>("shimmer");
            // The base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        }

        #endregion
    }

}
