/*
 * Shows a room as a popup. It hosts a room grid container for map objects, two web-loaded images,
 * and the slots and progress sub-views. Button clicks and grid touches are forwarded as plain
 * events for a listener to act on. Scene nodes are resolved by id in InitializeComponents. The
 * constructor body then dereferences _bgContainer and _screenContainer, so it relies on that
 * lookup having already run. Tooltips, sounds and the tapping pointer are driven by posting named
 * events to each node's state machine. Chair glow and machine queries are delegated to the slots
 * view given to SetSubViews.
 */
namespace BRITEVEX.SocialLift.Room.View
{
  using ContentSystem.Scenes;
  using Monosyne;
  using Monosyne.Events;
  using Monosyne.Ext.Utils;
  using Monosyne.Scene.V3;
  using Contract;
  using Monosyne.Scene.V3.Widgets;
  using SlotMachine.View;
  using SF.Common.UI;
  using Monosyne.Content;
  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using Progress.View;
  using Monosyne.Ext;
  using BRITEVEX.SocialLift.Util;
  using SF.Common.Network;
  using SF.Common.UI.Controls.V3;

  [SceneResource("SocialLiftModule/FloorFeature/game/sceneSocialLift@.object", ScreenConstructor.House, SceneVersion.V3)]
  public class SocialLiftRoomPopup : PopupV3<Unit>, ISocialLiftRoomView, CellMap.View.ICellMap, ISocialLiftRoomTutorialView
  {
    #region fields
    public ControlNode _bgContainer;
    public ControlNode _screenContainer;
    /// <summary>
    /// These two image nodes are the only ones built in code rather than found by id. They are
    /// readonly and created once per popup.
    /// </summary>
    private readonly WebImageNode _backgroundImageNode;
    private readonly WebImageNode _screenImageNode;
    public ControlNode _holder_progres;
    public ControlNode _holder_bonusGame;
    public WidgetNode _roomContainer;
    public ButtonNode _closeBtn;
    public ButtonNode _floorChangeBtn;
    public ButtonNode _infoScreenBtn;
    public BitmapTextNode _floorNumTxt;
    public ControlNode _tooltipSeatMachine;
    public ControlNode _tooltipChangeFloor;
    public ControlNode _holder_emoji;
    public ControlNode _soundBg;
    public ControlNode _soundClickBtn;
    public WidgetNode _debugGrid;
    public ControlNode _tappingAnimation;
    public ControlNode _holder_slots;
    public ControlNode _shimmerChangeFloor;
    #endregion

    /// <summary>
    /// Disposing is raised only when Dispose runs with disposing set to true, and before base
    /// cleanup.
    /// </summary>
    public event Action Disposing = delegate { };

    /// <summary>
    /// Each event starts with an empty delegate, so it can be raised without a null check even when
    /// nothing has subscribed.
    /// </summary>
    public event Action CloseClicked = delegate { };
    public event Action ChangeRoomClicked = delegate { };
    public event Action InfoScreenClicked = delegate { };
    public event Action<WidgetNode, AbstractTouchEvent> MapTouchEvent = delegate { };

    /// <summary>
    /// CellMap and AddObjectOnMapGrid both use _roomContainer, so grid objects and grid touches
    /// share one container.
    /// </summary>
    public ContainerNode CellMap => _roomContainer;

    public WidgetNode DebugGridTouchArea => _debugGrid;

    public WebImageNode BackgroundImageNode => _backgroundImageNode;

    public WebImageNode ScreenImageNode => _screenImageNode;

    public SocialLiftRoomPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) :
      base(rootSceneObject, contentManager)
    {
      // Each image node is appended to its container, which must already be resolved by
      // InitializeComponents when this constructor body runs.
      _backgroundImageNode = new WebImageNode(Game, webImageLoader, true)
      {
        SuppressEarlyClean = true
      };
      _bgContainer.AddChild(_backgroundImageNode);

      _screenImageNode = new WebImageNode(Game, webImageLoader, true)
      {
        SuppressEarlyClean = true
      };
      _screenContainer.AddChild(_screenImageNode);
      
      Subscribe();
    }

    private void Subscribe()
    {
      _closeBtn.Clicked += () => CloseClicked();
      _floorChangeBtn.Clicked += () => ChangeRoomClicked();
      _infoScreenBtn.Clicked += () => InfoScreenClicked();
      // Touches on the room container are passed on with the touched node, leaving interpretation
      // to the MapTouchEvent subscriber.
      _roomContainer.TouchEvent += (node, touch) => MapTouchEvent(node, touch);
    }

    public void CloseView()
    {
      this.DoClose(Unit.Nothing);
    }

    /// <summary>
    /// The pointer is hidden, moved, then shown. A pointer that is already visible is therefore
    /// shown again at the new position rather than staying where it was.
    /// </summary>
    public void ShowTappingPointer(Vector2D position)
    {
      TappingAnimation_Hide();
      _tappingAnimation.TransformModel.Position = position;
      TappingAnimation_Show();
    }

    public void AddObjectOnMapGrid(AbstractNode gridObject)
    {
      _roomContainer.AddChild(gridObject);
    }

    public void RemoveObjectFromMapGrid(AbstractNode gridObject)
    {
      _roomContainer.RemoveChild(gridObject);
    }

    /// <summary>
    /// _slots is set only here. Until this is called, Slots returns null, and MachineCount and the
    /// chair-glow methods throw a null reference.
    /// </summary>
    public void SetSubViews(SocialLiftSlotsView slots)
    {
      this._slots = slots;
      _holder_slots.AddChild(slots);
    }

    public void SetProgressView(SocialRoomProgressView view)
    {
      _holder_progres.AddChild(view);
    }

    public void UpdateFloor(string floor)
    {
      // The raw floor string is converted by SocialLiftFloorUtil.GetViewFloor before display.
      _floorNumTxt.ChangeText(SocialLiftFloorUtil.GetViewFloor(floor));
    }

    /// <summary>
    /// The back button raises CloseClicked instead of closing directly, so it follows the same path
    /// as the close button and the listener decides whether to call CloseView.
    /// </summary>
    protected override void OnBackButton()
    {
      CloseClicked();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        Disposing();
      }

      base.Dispose(disposing);
    }

    public void StartBackgroundSound()
    {
      SoundBg_Play();
    }

    public void StopBackgroundSound()
    {
      SoundBg_Off();
    }

    #region IChaiGlowView

    private BRITEVEX.SocialLift.Room.View.Contract.ISocialLiftMachinesView _slots;
    public ISocialLiftMachinesView Slots
    {
      get => _slots;
    }

    /// <summary>
    /// MachineCount is the length of the slots view's Machines array.
    /// </summary>
    public int MachineCount => _slots.Machines.Length;

    public void PlayChairGlowAnimation(int machineId)
    {
      _slots.PlayChairGlowAnimation(machineId);
    }

    public void StopChairGlowAnimation(int machineId)
    {
      _slots.StopChairGlowAnimation(machineId);
    }

    public void StopAllChairGlowAnimation()
    {
      _slots.StopAllChairGlowAnimation();
    }

    #endregion IChaiGlowView

    #region ChangeFloorTooltip

    /// <summary>
    /// Unlike ShowTooltipChangeFloor, this posts "show" with no state check and returns the state
    /// machine task, so callers can await it.
    /// </summary>
    public Task ShowTooltipSeatMachine()
    {
      return _tooltipSeatMachine.PostStateMachineEventAsync("show");
    }

    public void HideTooltipSeatMachine()
    {
      // "hide" is posted only while "show" or "static" is active, so a tooltip that is already
      // hidden or empty gets no extra event.
      if (_tooltipSeatMachine.StateMachine.GetActiveStates().Any(s => s.Id == "show" || s.Id == "static"))
      {
        TooltipSeatMachine_Hide();
      }
    }

    public void ShowTooltipChangeFloor()
    {
      // "show" is posted only when neither "show" nor "static" is active, so a visible tooltip is
      // not restarted by repeated calls.
      if (_tooltipChangeFloor.StateMachine.GetActiveStates().Any(s => s.Id == "show" || s.Id == "static") == false)
      {
        TooltipChangeFloor_Show();
      }
    }

    public void HideTooltipChangeFloor()
    {
      if (_tooltipChangeFloor.StateMachine.GetActiveStates().Any(s => s.Id == "show" || s.Id == "static"))
      {
        TooltipChangeFloor_Hide();
      }
    }
    #endregion
    /// <summary>
    /// Most nodes are searched from the scene root. debugGrid, tappingAnimation and holder_slots
    /// are searched inside _roomContainer, and shimmerChangeFloor inside _floorChangeBtn. Those
    /// parents must be resolved first, which the order here keeps. base.InitializeComponents runs
    /// last.
    /// </summary>
    protected override void InitializeComponents()
    {
      _bgContainer = _sceneObject.FindById<ControlNode>("bgContainer");
      _screenContainer = _sceneObject.FindById<ControlNode>("screenContainer");
      _holder_progres = _sceneObject.FindById<ControlNode>("holder_progres");
      _holder_bonusGame = _sceneObject.FindById<ControlNode>("holder_bonusGame");
      _roomContainer = _sceneObject.FindById<WidgetNode>("roomContainer");
      _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
      _floorChangeBtn = _sceneObject.FindById<ButtonNode>("floorChangeBtn");
      _infoScreenBtn = _sceneObject.FindById<ButtonNode>("infoScreenBtn");
      _floorNumTxt = _sceneObject.FindById<BitmapTextNode>("floorNumTxt");
      _tooltipSeatMachine = _sceneObject.FindById<ControlNode>("tooltipSeatMachine");
      _tooltipChangeFloor = _sceneObject.FindById<ControlNode>("tooltipChangeFloor");
      _holder_emoji = _sceneObject.FindById<ControlNode>("holder_emoji");
      _soundBg = _sceneObject.FindById<ControlNode>("soundBg");
      _soundClickBtn = _sceneObject.FindById<ControlNode>("soundClickBtn");
      _debugGrid = _roomContainer.FindById<WidgetNode>("debugGrid");
      _tappingAnimation = _roomContainer.FindById<ControlNode>("tappingAnimation");
      _holder_slots = _roomContainer.FindById<ControlNode>("holder_slots");
      _shimmerChangeFloor = _floorChangeBtn.FindById<ControlNode>("shimmerChangeFloor");
      base.InitializeComponents();
    }

    #region UI STATE MACHINE

    /// <summary>
    /// Each method in this region posts one event name to one node's state machine. The names are
    /// plain strings and must match the states defined in the scene resource.
    /// </summary>
    public void TappingAnimation_Hide()
    {
      _tappingAnimation.PostStateMachineEvent("hide");
    }

    public void TappingAnimation_Show()
    {
      _tappingAnimation.PostStateMachineEvent("show");
    }

    public void CloseBtn_Up()
    {
      _closeBtn.PostStateMachineEvent("up");
    }

    public void FloorChangeBtn_Up()
    {
      _floorChangeBtn.PostStateMachineEvent("up");
    }

    public void ShimmerChangeFloor_Hide()
    {
      _shimmerChangeFloor.PostStateMachineEvent("hide");
    }

    public void ShimmerChangeFloor_Show()
    {
      _shimmerChangeFloor.PostStateMachineEvent("show");
    }

    public void InfoScreenBtn_Up()
    {
      _infoScreenBtn.PostStateMachineEvent("up");
    }

    public void TooltipSeatMachine_Empty()
    {
      _tooltipSeatMachine.PostStateMachineEvent("empty");
    }

    public void TooltipSeatMachine_Show()
    {
      _tooltipSeatMachine.PostStateMachineEvent("show");
    }

    public void TooltipSeatMachine_Static()
    {
      _tooltipSeatMachine.PostStateMachineEvent("static");
    }

    public void TooltipSeatMachine_Hide()
    {
      _tooltipSeatMachine.PostStateMachineEvent("hide");
    }

    public void TooltipChangeFloor_Empty()
    {
      _tooltipChangeFloor.PostStateMachineEvent("empty");
    }

    public void TooltipChangeFloor_Show()
    {
      _tooltipChangeFloor.PostStateMachineEvent("show");
    }

    public void TooltipChangeFloor_Static()
    {
      _tooltipChangeFloor.PostStateMachineEvent("static");
    }

    public void TooltipChangeFloor_Hide()
    {
      _tooltipChangeFloor.PostStateMachineEvent("hide");
    }

    public void SoundBg_Off()
    {
      _soundBg.PostStateMachineEvent("off");
    }

    public void SoundBg_Play()
    {
      _soundBg.PostStateMachineEvent("play");
    }

    public void SoundClickBtn_Off()
    {
      _soundClickBtn.PostStateMachineEvent("off");
    }

    public void SoundClickBtn_Play()
    {
      _soundClickBtn.PostStateMachineEvent("play");
    }

    #endregion UI STATE MACHINE
  }
}
