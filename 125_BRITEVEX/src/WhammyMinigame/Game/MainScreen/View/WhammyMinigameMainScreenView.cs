/*
 * Controls the minigame's main popup scene. InitializeComponents binds the named scene nodes; the
 * constructor relies on those bindings to wire the spin and stop buttons and a countdownEnd
 * listener, then wraps the twelve item nodes as placeholders. A round starts with the spin click,
 * which raises PlayClicked, and StartProgress, which switches buttons and sounds into the running
 * state. It ends with a stop, either from the player or from the countdown, which raises
 * StopClicked with a flag telling which. Item views go into placeholders by index and are tagged
 * with ids, and ShowWinAnimation finds the winner by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.WhammyMinigame.Game.Loading.Command;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View
{
    [SceneResource("Whammy/MainScene/sceneWhammyMainScreen@.object")]
    [UsedImplicitly]
    public class WhammyMinigameMainScreenView : PopupV3<Monosyne.Unit>, IWhammyMinigameMainScreenView
    {
        /// <summary>
        /// Must match the number of item_N nodes in the scene, because InitializePlaceholders looks
        /// up item_0 through item_11 using this count.
        /// </summary>
        private const int CellCount = 12;
        private readonly IWhammyMinigameLoadImageCommand _loadImageCommand;
        private readonly List<WhammyMinigameItemPlaceholder> _placeholders = new List<WhammyMinigameItemPlaceholder>();

        /// <summary>
        /// InitializeComponents fills these fields: each holds the scene node whose id is its name
        /// without the leading underscore, except the itemHolder fields, which hold the itemHolder
        /// child of each item node.
        /// </summary>
        public ControlNode _sceneBg;
        public ControlNode _item_11;
        public ControlNode _item_10;
        public ControlNode _item_9;
        public ControlNode _item_8;
        public ControlNode _item_7;
        public ControlNode _item_6;
        public ControlNode _item_5;
        public ControlNode _item_4;
        public ControlNode _item_3;
        public ControlNode _item_2;
        public ControlNode _item_1;
        public ControlNode _item_0;
        public ControlNode _buttonState;
        public ControlNode _sounds;
        public ContainerNode _bgHolder;
        public ButtonNode _spinBtn;
        public ButtonNode _stopBtn;
        public ControlNode _stopEvent;
        public ContainerNode _item_11itemHolder;
        public ContainerNode _item_10itemHolder;
        public ContainerNode _item_9itemHolder;
        public ContainerNode _item_8itemHolder;
        public ContainerNode _item_7itemHolder;
        public ContainerNode _item_6itemHolder;
        public ContainerNode _item_5itemHolder;
        public ContainerNode _item_4itemHolder;
        public ContainerNode _item_3itemHolder;
        public ContainerNode _item_2itemHolder;
        public ContainerNode _item_1itemHolder;
        public ContainerNode _item_0itemHolder;
        public BitmapTextNode _startBtnTxt;
        public BitmapTextNode _stopBtnTxt;

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscriber doesn't
        /// throw.
        /// </summary>
        public event Action PlayClicked = () => { };
        public event Action<bool> StopClicked = _ => { };

        public WhammyMinigameMainScreenView(ContainerNode node, IHierarchicContentManager contentManager, IWhammyMinigameLoadImageCommand loadImageCommand)
            : base(node, contentManager)
        {
            _loadImageCommand = loadImageCommand;
            
            // These lines use _spinBtn, _stopBtn and _stopEvent, so those nodes must already be
            // bound by InitializeComponents when the constructor body runs.
            _spinBtn.Clicked += OnSpinClicked;
            _stopBtn.Clicked += OnStopClicked;
            // The filter calls OnCountdownEnd when _stopEvent receives the countdownEnd event,
            // which gives the automatic stop path.
            _stopEvent.EventFilters.Add(new EventFilterByEventName("countdownEnd", OnCountdownEnd));  

            InitializePlaceholders();
        }

        private void InitializePlaceholders()
        {
            // Clearing first keeps the list at exactly CellCount entries if this runs again.
            _placeholders.Clear();
            for (var i = 0; i < CellCount; ++i)
            {
                // Placeholder index i wraps the node with id item_i, so an index passed to
                // SetPlaceholder names that scene cell.
                _placeholders.Add(new WhammyMinigameItemPlaceholder(_sceneObject.FindById<ControlNode>($"item_{i}")));
            }
        }

        private void OnSpinClicked()
        {
            // The spin button is disabled before PlayClicked is raised, so further clicks on it
            // don't start the round again.
            _spinBtn.Disabled = true;
            PlayClicked();
        }

        public void StartProgress()
        {
            // Switches the button, sound and stop-event nodes into their running states; from
            // here, a stop is handled only when the player clicks stop or countdownEnd arrives.
            ButtonState_SpinToStart();
            Sounds_GameRun();
            StopEvent_OnEvent();
        }

        private void OnStopClicked()
        {
            // automated is false for a player click and true for the countdown end, and the flag
            // reaches StopClicked subscribers unchanged.
            StopInternal(automated: false);
        }

        private void OnCountdownEnd()
        {
            StopInternal(automated: true);
        }

        private void StopInternal(bool automated)
        {
            // Both stop paths come through here. Removing the event filter means a countdownEnd
            // that arrives after a player stop doesn't call StopInternal a second time.
            StopBtn_Dis();
            _stopEvent.EventFilters.Clear();
            Sounds_WinItem();
            StopEvent_OffEvent();
            StopClicked(automated);
        }

        public async Task<Monosyne.Unit> SetBackground(string url)
        {
            // A null image selects the static background state and leaves _bgHolder as it is;
            // otherwise the dynamic state is chosen and the image replaces any earlier children of
            // _bgHolder.
            var graphics = await _loadImageCommand.Execute(url);
            if (graphics is null)
            {
                SceneBg_StaticBg();
            }
            else
            {
                SceneBg_DynamicBg();
                _bgHolder.RemoveAllChildren();
                _bgHolder.AddChild(graphics);    
            }
            return Monosyne.Unit.Nothing;
        }

        public void CloseView()
        {
            // Closes the popup with Unit as its result, which matches the PopupV3<Unit> base type.
            DoClose(Monosyne.Unit.Nothing);
        }

        public void SetPlaceholder(int index, int id, WhammyMinigameMainScreenItemView view)
        {
            // index must lie in 0..CellCount-1 or the list indexer throws. The container is
            // emptied first so each cell shows only the latest view, and the id is what
            // ShowWinAnimation later matches.
            var placeholder = _placeholders[index];
            placeholder.Container.RemoveAllChildren();
            placeholder.Container.AddChild(view);
            placeholder.SetId(id);
        }

        public Task ShowWinAnimation(int winId)
        {
            // The match is by the id given to SetPlaceholder, not by index. If no placeholder
            // carries winId, a completed task is returned so callers can still await the result.
            var placeholder = _placeholders.FirstOrDefault(p => p.Id == winId);
            return placeholder?.AnimateWin() ?? Task.CompletedTask;
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only when disposing is true; base.Dispose runs in both cases.
            if (disposing)
            {
                _spinBtn.Clicked -= OnSpinClicked;
                _stopBtn.Clicked -= OnStopClicked;
                _stopEvent.EventFilters.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The back button is given no action here, and the base handling isn't called.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each helper below posts one fixed event name to the state machine of one scene node.
        /// </summary>
        public void SceneBg_StaticBg()
        {
            _sceneBg.PostStateMachineEvent("staticBg");
        }

        public void SceneBg_DynamicBg()
        {
            _sceneBg.PostStateMachineEvent("dynamicBg");
        }

        /// <summary>
        /// holderAnim is also the event WhammyMinigameItemPlaceholder.AnimateWin posts to the same
        /// item node, but AnimateWin first raises the node's draw order, which these helpers don't
        /// do.
        /// </summary>
        public void Item_11_HolderDef()
        {
            _item_11.PostStateMachineEvent("holderDef");
        }

        public void Item_11_HolderAnim()
        {
            _item_11.PostStateMachineEvent("holderAnim");
        }

        public void Item_10_HolderDef()
        {
            _item_10.PostStateMachineEvent("holderDef");
        }

        public void Item_10_HolderAnim()
        {
            _item_10.PostStateMachineEvent("holderAnim");
        }

        public void Item_9_HolderDef()
        {
            _item_9.PostStateMachineEvent("holderDef");
        }

        public void Item_9_HolderAnim()
        {
            _item_9.PostStateMachineEvent("holderAnim");
        }

        public void Item_8_HolderDef()
        {
            _item_8.PostStateMachineEvent("holderDef");
        }

        public void Item_8_HolderAnim()
        {
            _item_8.PostStateMachineEvent("holderAnim");
        }

        public void Item_7_HolderDef()
        {
            _item_7.PostStateMachineEvent("holderDef");
        }

        public void Item_7_HolderAnim()
        {
            _item_7.PostStateMachineEvent("holderAnim");
        }

        public void Item_6_HolderDef()
        {
            _item_6.PostStateMachineEvent("holderDef");
        }

        public void Item_6_HolderAnim()
        {
            _item_6.PostStateMachineEvent("holderAnim");
        }

        public void Item_5_HolderDef()
        {
            _item_5.PostStateMachineEvent("holderDef");
        }

        public void Item_5_HolderAnim()
        {
            _item_5.PostStateMachineEvent("holderAnim");
        }

        public void Item_4_HolderDef()
        {
            _item_4.PostStateMachineEvent("holderDef");
        }

        public void Item_4_HolderAnim()
        {
            _item_4.PostStateMachineEvent("holderAnim");
        }

        public void Item_3_HolderDef()
        {
            _item_3.PostStateMachineEvent("holderDef");
        }

        public void Item_3_HolderAnim()
        {
            _item_3.PostStateMachineEvent("holderAnim");
        }

        public void Item_2_HolderDef()
        {
            _item_2.PostStateMachineEvent("holderDef");
        }

        public void Item_2_HolderAnim()
        {
            _item_2.PostStateMachineEvent("holderAnim");
        }

        public void Item_1_HolderDef()
        {
            _item_1.PostStateMachineEvent("holderDef");
        }

        public void Item_1_HolderAnim()
        {
            _item_1.PostStateMachineEvent("holderAnim");
        }

        public void Item_0_HolderDef()
        {
            _item_0.PostStateMachineEvent("holderDef");
        }

        public void Item_0_HolderAnim()
        {
            _item_0.PostStateMachineEvent("holderAnim");
        }

        public void ButtonState_Spin()
        {
            _buttonState.PostStateMachineEvent("spin");
        }

        public void ButtonState_SpinToStart()
        {
            _buttonState.PostStateMachineEvent("spinToStart");
        }

        public void ButtonState_Stop()
        {
            _buttonState.PostStateMachineEvent("stop");
        }

        /// <summary>
        /// The button is addressed as a ControlNode so the event goes to its own state machine.
        /// </summary>
        public void SpinBtn_Up()
        {
            ((ControlNode)_spinBtn).PostStateMachineEvent("up");
        }

        public void StopBtn_Up()
        {
            ((ControlNode)_stopBtn).PostStateMachineEvent("up");
        }

        public void StopBtn_Dis()
        {
            ((ControlNode)_stopBtn).PostStateMachineEvent("dis");
        }

        /// <summary>
        /// offEvent, posted in StopInternal, pairs with the onEvent that StartProgress posts.
        /// </summary>
        public void StopEvent_OffEvent()
        {
            _stopEvent.PostStateMachineEvent("offEvent");
        }

        public void StopEvent_OnEvent()
        {
            _stopEvent.PostStateMachineEvent("onEvent");
        }

        public void Sounds_Hide()
        {
            _sounds.PostStateMachineEvent("hide");
        }

        public void Sounds_GameRun()
        {
            _sounds.PostStateMachineEvent("gameRun");
        }

        public void Sounds_WinItem()
        {
            _sounds.PostStateMachineEvent("winItem");
        }

        /// <summary>
        /// Order matters here: _sceneBg, _buttonState and each item node are assigned before their
        /// children are searched under them. The itemHolder fields point to the same nodes each
        /// placeholder reaches through its Container property, and the base initialization runs
        /// last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sceneBg = _sceneObject.FindById<ControlNode>("sceneBg");
            _item_11 = _sceneObject.FindById<ControlNode>("item_11");
            _item_10 = _sceneObject.FindById<ControlNode>("item_10");
            _item_9 = _sceneObject.FindById<ControlNode>("item_9");
            _item_8 = _sceneObject.FindById<ControlNode>("item_8");
            _item_7 = _sceneObject.FindById<ControlNode>("item_7");
            _item_6 = _sceneObject.FindById<ControlNode>("item_6");
            _item_5 = _sceneObject.FindById<ControlNode>("item_5");
            _item_4 = _sceneObject.FindById<ControlNode>("item_4");
            _item_3 = _sceneObject.FindById<ControlNode>("item_3");
            _item_2 = _sceneObject.FindById<ControlNode>("item_2");
            _item_1 = _sceneObject.FindById<ControlNode>("item_1");
            _item_0 = _sceneObject.FindById<ControlNode>("item_0");
            _buttonState = _sceneObject.FindById<ControlNode>("buttonState");
            _sounds = _sceneObject.FindById<ControlNode>("sounds");
            _bgHolder = _sceneBg.FindById<ContainerNode>("bgHolder");
            _spinBtn = _buttonState.FindById<ButtonNode>("spinBtn");
            _stopBtn = _buttonState.FindById<ButtonNode>("stopBtn");
            _stopEvent = _buttonState.FindById<ControlNode>("stopEvent");
            _item_11itemHolder = _item_11.FindById<ContainerNode>("itemHolder");
            _item_10itemHolder = _item_10.FindById<ContainerNode>("itemHolder");
            _item_9itemHolder = _item_9.FindById<ContainerNode>("itemHolder");
            _item_8itemHolder = _item_8.FindById<ContainerNode>("itemHolder");
            _item_7itemHolder = _item_7.FindById<ContainerNode>("itemHolder");
            _item_6itemHolder = _item_6.FindById<ContainerNode>("itemHolder");
            _item_5itemHolder = _item_5.FindById<ContainerNode>("itemHolder");
            _item_4itemHolder = _item_4.FindById<ContainerNode>("itemHolder");
            _item_3itemHolder = _item_3.FindById<ContainerNode>("itemHolder");
            _item_2itemHolder = _item_2.FindById<ContainerNode>("itemHolder");
            _item_1itemHolder = _item_1.FindById<ContainerNode>("itemHolder");
            _item_0itemHolder = _item_0.FindById<ContainerNode>("itemHolder");
            _startBtnTxt = _spinBtn.FindById<BitmapTextNode>("startBtnTxt");
            _stopBtnTxt = _stopBtn.FindById<BitmapTextNode>("stopBtnTxt");
            base.InitializeComponents();
        }
    }
}
