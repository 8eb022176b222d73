/*
 * Popup view backed by a scene resource. It looks up named nodes once in InitializeComponents and
 * lends them to the component presenters through the view interfaces it implements. Each component
 * gets an Initialize/Deinitialize pair that publishes its placeholders or event hookups and then
 * clears them. Visual states are switched by posting named events to node state machines. Button
 * clicks are re-raised through GrabAndGoClicked and InfoClicked, which start with empty delegates
 * so Invoke needs no null check.
 */
using System;
using ContentSystem.Scenes;
using EventBus.Components;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View.SlotoShow;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View.SlotoShow
{
    [SceneResource(
        "MiniGame/Elevator/sceneElevator.PickingScreen@.object",
        ScreenConstructor.Body,
        ContentSystem.Scenes.SceneVersion.StepUp)]
    public class SlotoShowGamePopup : PopupV3<global::Monosyne.Unit>, IElevatorMiniGamePopup,
        IElevatorMiniGameViewBackground,
        IElevatorMiniGameViewGrabAndGo,
        IElevatorMiniGameViewInfo,
        IElevatorMiniGameViewInventory,
        IElevatorMiniGameViewLevelBar,
        IElevatorMiniGameViewLevelIndication,
        IElevatorMiniGameViewLevelTransition,
        IElevatorMiniGameViewPickZone,
        IElevatorMiniGameViewTooltip
    {
        /// <summary>
        /// Shared by all instances; used only for the grab-and-go enable and disable messages.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoShowGamePopup));

        //Основные
        public ControlNode _elevator;
        public ContainerNode _bgPlaceholder;
        public ContainerNode _sceneBG;
        public ContainerNode _tooltipsHolder;
        //PickItemNodes
        public ContainerNode _pickItem_0;
        public ContainerNode _pickItem_1;
        public ContainerNode _pickItem_2;
        public ContainerNode _pickItem_3;

        //BeforePickState
        //rewardsTxt
        public ContainerNode _curtainsPlaceHolder;
        public ContainerNode _prizeElementsPH;
        public SpriteNode _rewardsTxt;

        //After Pick State
        public ContainerNode _levelBarPH;
        public ContainerNode _arrowBarPH;

        //Reqular/VIP
        public ControlNode _actItem;

        //Grab&Go
        public ButtonNode _btnGrabNGo;
        /// <summary>
        /// The empty default delegate keeps OnGrabAndGoClicked from failing when nobody has
        /// subscribed yet.
        /// </summary>
        public event Action GrabAndGoClicked = () => { };
        public WidgetNode _touchOverlap;

        //InfoBtn
        public ButtonNode _infoBtn;
        public event Action InfoClicked = () => { };

        //Элементы Акта
        public LayeredBitmap3TextNode _actLevelRegular;
        public LayeredBitmap3TextNode _actTxtRegular;
        public LayeredBitmap3TextNode _actTxtVIP;
        public LayeredBitmap3TextNode _actLevelVIP;

        //Элементы Грабантугоу
        public SpriteNode _txtGrabNGo;

        public SlotoShowGamePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        /// <summary>
        /// Exposes the game instance of the scene object behind this popup.
        /// </summary>
        public Monosyne.Game SceneGame => _sceneObject.Game;

        /// <summary>
        /// The back button handler here does nothing.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Hiding switches the elevator state machine to "popupMode"; ShowElements switches it back
        /// to "gameMode".
        /// </summary>
        public void HideElements()
        {
            Elevator_PopupMode();
        }

        public void ShowElements()
        {
            Elevator_GameMode();
        }

        /// <summary>
        /// These event names must match the states defined in the scene's state machines, or the
        /// post changes nothing.
        /// </summary>
        public void Elevator_GameMode() =>
            _elevator.PostStateMachineEvent("gameMode");

        public void Elevator_PopupMode() => _elevator.PostStateMachineEvent("popupMode");

        public void ActItem_Regular() => _actItem.PostStateMachineEvent("regular");

        public void ActItem_VIP() => _actItem.PostStateMachineEvent("VIP");

        public void BtnGrabNGo_Up() => _btnGrabNGo.PostStateMachineEvent("up");

        public void BtnGrabNGo_Disable() => _btnGrabNGo.PostStateMachineEvent("disable");

        public void InfoBtn_NoSoundHover() => _infoBtn.PostStateMachineEvent("noSoundHover");

        public void InfoBtn_YesSoundHover() => _infoBtn.PostStateMachineEvent("yesSoundHover");

        public void InfoBtn_Up() => _infoBtn.PostStateMachineEvent("up");

        public void InfoBtn_Dis() => _infoBtn.PostStateMachineEvent("dis");

        /// <summary>
        /// The lookups are ordered so that each parent is found before its children: the elevator
        /// comes from the scene root, most nodes come from the elevator, the act texts come from
        /// _actItem and the grab-and-go text comes from the button. The base call runs last, after
        /// every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            //Основные
            _elevator = _sceneObject.FindById<ControlNode>("Elevator");
            _bgPlaceholder = _elevator.FindById<ContainerNode>("bgPlaceholder");
            _sceneBG = _elevator.FindById<ContainerNode>("sceneBG");
            _tooltipsHolder = _elevator.FindById<ContainerNode>("tooltipsHolder");
            //PickItemNodes
            _pickItem_0 = _elevator.FindById<ContainerNode>("pickItem_0");
            _pickItem_1 = _elevator.FindById<ContainerNode>("pickItem_1");
            _pickItem_2 = _elevator.FindById<ContainerNode>("pickItem_2");
            _pickItem_3 = _elevator.FindById<ContainerNode>("pickItem_3");

            //BeforePickState
            //rewardsTxt
            _curtainsPlaceHolder = _elevator.FindById<ContainerNode>("curtainsPlaceHolder");
            _prizeElementsPH = _elevator.FindById<ContainerNode>("prizeElementsPH");
            _rewardsTxt = _elevator.FindById<SpriteNode>("rewardsTxt");

            //After Pick State
            _levelBarPH = _elevator.FindById<ContainerNode>("levelBarPH");
            _arrowBarPH = _elevator.FindById<ContainerNode>("arrowBarPH");

            //Element
            _actItem = _elevator.FindById<ControlNode>("actItem");
            _btnGrabNGo = _elevator.FindById<ButtonNode>("btnGrabNGo");
            _touchOverlap = _elevator.FindById<WidgetNode>("touchOverlap");
            _infoBtn = _elevator.FindById<ButtonNode>("InfoBtn");

            //ReqularIndication
            _actLevelRegular = _actItem.FindById<LayeredBitmap3TextNode>("actLevelRegular");
            //VIPIndication
            _actTxtRegular = _actItem.FindById<LayeredBitmap3TextNode>("actTxtRegular");
            _actTxtVIP = _actItem.FindById<LayeredBitmap3TextNode>("actTxtVIP");
            _actLevelVIP = _actItem.FindById<LayeredBitmap3TextNode>("actLevelVIP");

            //Grab
            _txtGrabNGo = _btnGrabNGo.FindById<SpriteNode>("txtGrabNGo");

            base.InitializeComponents();
        }

        public ContainerNode ThemeBgPlaceholder { get; private set; }
        public ContainerNode SceneBgPlaceholder { get; private set; }

        /// <summary>
        /// Publishes the theme and scene background nodes for the background component; they stay
        /// null until this runs and again after DeinitializeBackground.
        /// </summary>
        public void InitializeBackground()
        {
            ThemeBgPlaceholder = _bgPlaceholder;
            SceneBgPlaceholder = _sceneBG;
        }

        public void DeinitializeBackground()
        {
            ThemeBgPlaceholder = null;
            SceneBgPlaceholder = null;
        }

        /// <summary>
        /// Intentionally empty: the click subscription is made in EnableGrabAndGoButton.
        /// </summary>
        public void InitializeGrabAndGo()
        {

        }

        /// <summary>
        /// This unsubscribes and clears the flag, so a later Enable subscribes again.
        /// </summary>
        public void DeinitializeGrabAndGo()
        {
            _btnGrabNGo.Clicked -= OnGrabAndGoClicked;
            _hasGrabnGoSubscription = false;
        }

        /// <summary>
        /// True while OnGrabAndGoClicked is attached to the button, so repeated Enable calls add it
        /// only once.
        /// </summary>
        private bool _hasGrabnGoSubscription = false;

        /// <summary>
        /// Always posts the "up" state, but attaches the click handler only when the flag is false;
        /// a second Enable without a Disable only logs the attempt.
        /// </summary>
        public void EnableGrabAndGoButton()
        {
            BtnGrabNGo_Up();
            Log.Info($"Enable Grab n Go button");

            if (!_hasGrabnGoSubscription)
            {
                _btnGrabNGo.Clicked += OnGrabAndGoClicked;
                _hasGrabnGoSubscription = true;
            }
            else
            {
                Log.Info("Grab n Go button: double subscription attempt.");
            }
        }

        /// <summary>
        /// Detaches the handler and clears the flag without checking it, so one Disable undoes any
        /// single Enable, and the next Enable subscribes again.
        /// </summary>
        public void DisableGrabAndGoButton()
        {
            BtnGrabNGo_Disable();
            _btnGrabNGo.Clicked -= OnGrabAndGoClicked;

            _hasGrabnGoSubscription = false;
            
            Log.Info($"Disable Grab n Go button");
        }

        private void OnGrabAndGoClicked() => GrabAndGoClicked.Invoke();

        /// <summary>
        /// No guard here, unlike grab-and-go, so every call must be paired with DeinitializeInfo to
        /// keep one handler attached.
        /// </summary>
        public void InitializeInfo()
        {
            _infoBtn.Clicked += OnInfoClicked;
        }

        public void DeinitializeInfo()
        {
            _infoBtn.Clicked -= OnInfoClicked;
        }

        private void OnInfoClicked() => InfoClicked.Invoke();

        /// <summary>
        /// The inventory is placed into the prize elements placeholder.
        /// </summary>
        public ContainerNode InventoryPlaceHolder => _prizeElementsPH;

        public ContainerNode LevelBarFloorPlaceHolder => _levelBarPH;

        public ContainerNode LevelBarArrowPlaceHolder => _arrowBarPH;

        public void Regular() => ActItem_Regular();

        /// <summary>
        /// Writes the text straight into the regular act label; the VIP setter does the same for
        /// the VIP label.
        /// </summary>
        public void SetRegularLevelIndication(string levelIndication) =>
            _actLevelRegular.TextLineRenderer.Text = levelIndication;

        public void Vip() => ActItem_VIP();

        public void SetVipLevelIndication(string levelIndication) => _actLevelVIP.TextLineRenderer.Text = levelIndication;

        public ContainerNode LevelTransitionPlaceholder { get; private set; }

        public void InitializeLevelTransition()
        {
            LevelTransitionPlaceholder = _curtainsPlaceHolder;
        }

        public void DeinitializeLevelTransition()
        {
            LevelTransitionPlaceholder = null;
        }

        /// <summary>
        /// Index 0 to 3 maps to pickItem_0 to pickItem_3; the array is null before
        /// InitializePickZone and after DeinitializePickZone.
        /// </summary>
        public ContainerNode[] PickItemNodes { get; private set; }

        public void InitializePickZone()
        {
            PickItemNodes = new[] { _pickItem_0, _pickItem_1, _pickItem_2, _pickItem_3 };
        }

        public void DeinitializePickZone()
        {
            PickItemNodes = null;
        }

        /// <summary>
        /// Set to the tooltips holder by InitializeTooltip and cleared back to null by
        /// DeinitializeTooltip.
        /// </summary>
        public ContainerNode TooltipPlaceholder { get; private set; }

        public void InitializeTooltip()
        {
            TooltipPlaceholder = _tooltipsHolder;
        }

        public void DeinitializeTooltip()
        {
            TooltipPlaceholder = null;
        }

        /// <summary>
        /// Both tooltip display methods have empty bodies, so calling either changes nothing in the
        /// scene.
        /// </summary>
        public void ShowRegularTooltip()
        {
        }

        public void ShowTutorialTooltip()
        {
        }
    }
}
