/*
 * Drives a scene of eight slot machine buttons, each with a chair glow, by posting named events to
 * the state machines of nodes looked up by id. InitializeComponents fills the public node fields
 * by walking down from slotsContainer, and the constructor then copies the buttons and chair glows
 * into two arrays in order 1 to 8. The index-based methods that other code calls take a zero-based
 * machineId into those arrays and look up child nodes ("screenGame", "arrowContainer", "arrow",
 * "glowChoice") under the chosen button on each call. The per-node wrapper methods post the same
 * kinds of events to the cached fields. Disposing is raised just before the base class disposes.
 */
using System;
using System.Linq;
using SF.Common.UI;
using XLog;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Monosyne.Events;
using Monosyne.Content;
using BRITEVEX.SocialLift.Room.View.Contract;
using ContentSystem.Scenes;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Utils;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Room.SlotMachine.View
{
	/// <summary>
	/// The view is bound to one scene file, and the second attribute gives a path pattern whose {0}
	/// slot selects a variant of the same scene.
	/// </summary>
	[SceneResource( "SocialLiftModule/FloorFeature/game/Slots/sceneSlots_redAndBlue.object", ScreenConstructor.New, SceneVersion.Latest )]
	[SceneResourcePathPattern( "SocialLiftModule/FloorFeature/game/Slots/sceneSlots_{0}.object" )]
	public class SocialLiftSlotsView : UIControlV3, ISocialLiftMachinesView, ISocialLiftMachinesGlowView, IPresenterView
	{
		/// <summary>
		/// Always 8 once the constructor has run, since _machines is built with eight entries;
		/// reading it earlier throws because _machines is still null.
		/// </summary>
		public int MachineCount
		{
			get { return Machines.Length; }
		}

		/// <summary>
		/// Returns the array itself, so callers that write into it change what every index-based
		/// method here sees.
		/// </summary>
		public ButtonNode[] Machines
		{
			get { return _machines; }
		}

		/// <summary>
		/// Index 0 is _enterMaschineBtn1 and index 7 is _enterMaschineBtn8; any machineId outside
		/// 0..7 throws IndexOutOfRangeException in every index-based method.
		/// </summary>
		private ButtonNode[] _machines;
		/// <summary>
		/// Parallel to _machines: the same machineId picks the button and its chair glow, for
		/// example machineId 2 gives _enterMaschineBtn3 and _glowChair3.
		/// </summary>
		private ControlNode[] _chairGlows;

		/// <summary>
		/// Starts with an empty handler, so raising it in Dispose needs no null check, even when
		/// nothing has subscribed.
		/// </summary>
		public event Action Disposing = () => { };

		/// <summary>
		/// Root of all machine and chair lookups in InitializeComponents; _soundClickMachines is
		/// found beside it, directly under the scene object.
		/// </summary>
		public ControlNode _slotsContainer;
		public ControlNode _soundClickMachines;
		/// <summary>
		/// The eight clickable machines, found under slotsContainer by ids enterMaschineBtn1 to
		/// enterMaschineBtn8.
		/// </summary>
		public ButtonNode _enterMaschineBtn1;
		public ButtonNode _enterMaschineBtn2;
		public ButtonNode _enterMaschineBtn3;
		public ButtonNode _enterMaschineBtn4;
		public ButtonNode _enterMaschineBtn5;
		public ButtonNode _enterMaschineBtn6;
		public ButtonNode _enterMaschineBtn7;
		public ButtonNode _enterMaschineBtn8;
		/// <summary>
		/// The eight chair glow nodes, also direct children of slotsContainer, not of the buttons.
		/// </summary>
		public ControlNode _glowChair1;
		public ControlNode _glowChair2;
		public ControlNode _glowChair3;
		public ControlNode _glowChair4;
		public ControlNode _glowChair5;
		public ControlNode _glowChair6;
		public ControlNode _glowChair7;
		public ControlNode _glowChair8;
		/// <summary>
		/// Per-button children found by id under each button; the same child id is reused under
		/// every button, so the button is what tells them apart.
		/// </summary>
		public ControlNode _enterMaschineBtn1glowChoice;
		public ControlNode _enterMaschineBtn2glowChoice;
		public ControlNode _enterMaschineBtn3glowChoice;
		public ControlNode _enterMaschineBtn4glowChoice;
		public ControlNode _enterMaschineBtn5glowChoice;
		public ControlNode _enterMaschineBtn6glowChoice;
		public ControlNode _enterMaschineBtn7glowChoice;
		public ControlNode _enterMaschineBtn8glowChoice;
		public ControlNode _enterMaschineBtn1screenGame;
		public ControlNode _enterMaschineBtn2screenGame;
		public ControlNode _enterMaschineBtn3screenGame;
		public ControlNode _enterMaschineBtn4screenGame;
		public ControlNode _enterMaschineBtn5screenGame;
		public ControlNode _enterMaschineBtn6screenGame;
		public ControlNode _enterMaschineBtn7screenGame;
		public ControlNode _enterMaschineBtn8screenGame;
		public ControlNode _enterMaschineBtn1arrowContainer;
		public ControlNode _enterMaschineBtn2arrowContainer;
		public ControlNode _enterMaschineBtn3arrowContainer;
		public ControlNode _enterMaschineBtn4arrowContainer;
		public ControlNode _enterMaschineBtn5arrowContainer;
		public ControlNode _enterMaschineBtn6arrowContainer;
		public ControlNode _enterMaschineBtn7arrowContainer;
		public ControlNode _enterMaschineBtn8arrowContainer;
		/// <summary>
		/// Found under each chair glow by the child id "glowChair2" for all eight chairs; no method
		/// here uses these fields.
		/// </summary>
		public ContainerNode _glowChair1glowChair2;
		public ContainerNode _glowChair2glowChair2;
		public ContainerNode _glowChair3glowChair2;
		public ContainerNode _glowChair4glowChair2;
		public ContainerNode _glowChair5glowChair2;
		public ContainerNode _glowChair6glowChair2;
		public ContainerNode _glowChair7glowChair2;
		public ContainerNode _glowChair8glowChair2;
		/// <summary>
		/// Found one level deeper, under each button's arrowContainer, so they depend on the
		/// arrowContainer fields being filled first.
		/// </summary>
		public ControlNode _enterMaschineBtn1arrowContainerarrow;
		public ControlNode _enterMaschineBtn2arrowContainerarrow;
		public ControlNode _enterMaschineBtn3arrowContainerarrow;
		public ControlNode _enterMaschineBtn4arrowContainerarrow;
		public ControlNode _enterMaschineBtn5arrowContainerarrow;
		public ControlNode _enterMaschineBtn6arrowContainerarrow;
		public ControlNode _enterMaschineBtn7arrowContainerarrow;
		public ControlNode _enterMaschineBtn8arrowContainerarrow;
		/// <summary>
		/// Each wrapper from here on posts one fixed event name to one cached node; the same set of
		/// eleven repeats for buttons 1 to 8, followed by the chair and click sound wrappers.
		/// </summary>
		public void EnterMaschineBtn1_Up()
		{
			_enterMaschineBtn1.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn1glowChoice_Hide()
		{
			_enterMaschineBtn1glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn1glowChoice_Show()
		{
			_enterMaschineBtn1glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn1screenGame_StaticScreen()
		{
			_enterMaschineBtn1screenGame.PostStateMachineEvent("staticScreen");
		}
		/// <summary>
		/// Unlike PlaySpinningAnimation, this posts only "playSpinScreen" and does not first reset
		/// the screen to "staticScreen".
		/// </summary>
		public void EnterMaschineBtn1screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn1screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn1arrowContainer_Default()
		{
			_enterMaschineBtn1arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn1arrowContainer_ShowArrow()
		{
			_enterMaschineBtn1arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn1arrowContainer_StaticArrow()
		{
			_enterMaschineBtn1arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn1arrowContainer_HideArrow()
		{
			_enterMaschineBtn1arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn1arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn1arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn1arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn1arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn2_Up()
		{
			_enterMaschineBtn2.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn2glowChoice_Hide()
		{
			_enterMaschineBtn2glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn2glowChoice_Show()
		{
			_enterMaschineBtn2glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn2screenGame_StaticScreen()
		{
			_enterMaschineBtn2screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn2screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn2screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn2arrowContainer_Default()
		{
			_enterMaschineBtn2arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn2arrowContainer_ShowArrow()
		{
			_enterMaschineBtn2arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn2arrowContainer_StaticArrow()
		{
			_enterMaschineBtn2arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn2arrowContainer_HideArrow()
		{
			_enterMaschineBtn2arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn2arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn2arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn2arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn2arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn3_Up()
		{
			_enterMaschineBtn3.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn3glowChoice_Hide()
		{
			_enterMaschineBtn3glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn3glowChoice_Show()
		{
			_enterMaschineBtn3glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn3screenGame_StaticScreen()
		{
			_enterMaschineBtn3screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn3screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn3screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn3arrowContainer_Default()
		{
			_enterMaschineBtn3arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn3arrowContainer_ShowArrow()
		{
			_enterMaschineBtn3arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn3arrowContainer_StaticArrow()
		{
			_enterMaschineBtn3arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn3arrowContainer_HideArrow()
		{
			_enterMaschineBtn3arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn3arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn3arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn3arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn3arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn4_Up()
		{
			_enterMaschineBtn4.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn4glowChoice_Hide()
		{
			_enterMaschineBtn4glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn4glowChoice_Show()
		{
			_enterMaschineBtn4glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn4screenGame_StaticScreen()
		{
			_enterMaschineBtn4screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn4screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn4screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn4arrowContainer_Default()
		{
			_enterMaschineBtn4arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn4arrowContainer_ShowArrow()
		{
			_enterMaschineBtn4arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn4arrowContainer_StaticArrow()
		{
			_enterMaschineBtn4arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn4arrowContainer_HideArrow()
		{
			_enterMaschineBtn4arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn4arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn4arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn4arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn4arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn5_Up()
		{
			_enterMaschineBtn5.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn5glowChoice_Hide()
		{
			_enterMaschineBtn5glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn5glowChoice_Show()
		{
			_enterMaschineBtn5glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn5screenGame_StaticScreen()
		{
			_enterMaschineBtn5screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn5screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn5screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn5arrowContainer_Default()
		{
			_enterMaschineBtn5arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn5arrowContainer_ShowArrow()
		{
			_enterMaschineBtn5arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn5arrowContainer_StaticArrow()
		{
			_enterMaschineBtn5arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn5arrowContainer_HideArrow()
		{
			_enterMaschineBtn5arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn5arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn5arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn5arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn5arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn6_Up()
		{
			_enterMaschineBtn6.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn6glowChoice_Hide()
		{
			_enterMaschineBtn6glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn6glowChoice_Show()
		{
			_enterMaschineBtn6glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn6screenGame_StaticScreen()
		{
			_enterMaschineBtn6screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn6screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn6screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn6arrowContainer_Default()
		{
			_enterMaschineBtn6arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn6arrowContainer_ShowArrow()
		{
			_enterMaschineBtn6arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn6arrowContainer_StaticArrow()
		{
			_enterMaschineBtn6arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn6arrowContainer_HideArrow()
		{
			_enterMaschineBtn6arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn6arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn6arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn6arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn6arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn7_Up()
		{
			_enterMaschineBtn7.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn7glowChoice_Hide()
		{
			_enterMaschineBtn7glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn7glowChoice_Show()
		{
			_enterMaschineBtn7glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn7screenGame_StaticScreen()
		{
			_enterMaschineBtn7screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn7screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn7screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn7arrowContainer_Default()
		{
			_enterMaschineBtn7arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn7arrowContainer_ShowArrow()
		{
			_enterMaschineBtn7arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn7arrowContainer_StaticArrow()
		{
			_enterMaschineBtn7arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn7arrowContainer_HideArrow()
		{
			_enterMaschineBtn7arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn7arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn7arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn7arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn7arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		public void EnterMaschineBtn8_Up()
		{
			_enterMaschineBtn8.PostStateMachineEvent("up");
		}
		public void EnterMaschineBtn8glowChoice_Hide()
		{
			_enterMaschineBtn8glowChoice.PostStateMachineEvent("hide");
		}
		public void EnterMaschineBtn8glowChoice_Show()
		{
			_enterMaschineBtn8glowChoice.PostStateMachineEvent("show");
		}
		public void EnterMaschineBtn8screenGame_StaticScreen()
		{
			_enterMaschineBtn8screenGame.PostStateMachineEvent("staticScreen");
		}
		public void EnterMaschineBtn8screenGame_PlaySpinScreen()
		{
			_enterMaschineBtn8screenGame.PostStateMachineEvent("playSpinScreen");
		}
		public void EnterMaschineBtn8arrowContainer_Default()
		{
			_enterMaschineBtn8arrowContainer.PostStateMachineEvent("default");
		}
		public void EnterMaschineBtn8arrowContainer_ShowArrow()
		{
			_enterMaschineBtn8arrowContainer.PostStateMachineEvent("showArrow");
		}
		public void EnterMaschineBtn8arrowContainer_StaticArrow()
		{
			_enterMaschineBtn8arrowContainer.PostStateMachineEvent("staticArrow");
		}
		public void EnterMaschineBtn8arrowContainer_HideArrow()
		{
			_enterMaschineBtn8arrowContainer.PostStateMachineEvent("hideArrow");
		}
		public void EnterMaschineBtn8arrowContainerarrow_HotSlot()
		{
			_enterMaschineBtn8arrowContainerarrow.PostStateMachineEvent("hotSlot");
		}
		public void EnterMaschineBtn8arrowContainerarrow_ColdSlot()
		{
			_enterMaschineBtn8arrowContainerarrow.PostStateMachineEvent("coldSlot");
		}
		/// <summary>
		/// Post "hide" or "show" to the chair glow fields directly; the index-based chair methods
		/// below send the same names through _chairGlows.
		/// </summary>
		public void GlowChair1_Hide()
		{
			_glowChair1.PostStateMachineEvent("hide");
		}
		public void GlowChair1_Show()
		{
			_glowChair1.PostStateMachineEvent("show");
		}
		public void GlowChair2_Hide()
		{
			_glowChair2.PostStateMachineEvent("hide");
		}
		public void GlowChair2_Show()
		{
			_glowChair2.PostStateMachineEvent("show");
		}
		public void GlowChair3_Hide()
		{
			_glowChair3.PostStateMachineEvent("hide");
		}
		public void GlowChair3_Show()
		{
			_glowChair3.PostStateMachineEvent("show");
		}
		public void GlowChair4_Hide()
		{
			_glowChair4.PostStateMachineEvent("hide");
		}
		public void GlowChair4_Show()
		{
			_glowChair4.PostStateMachineEvent("show");
		}
		public void GlowChair5_Hide()
		{
			_glowChair5.PostStateMachineEvent("hide");
		}
		public void GlowChair5_Show()
		{
			_glowChair5.PostStateMachineEvent("show");
		}
		public void GlowChair6_Hide()
		{
			_glowChair6.PostStateMachineEvent("hide");
		}
		public void GlowChair6_Show()
		{
			_glowChair6.PostStateMachineEvent("show");
		}
		public void GlowChair7_Hide()
		{
			_glowChair7.PostStateMachineEvent("hide");
		}
		public void GlowChair7_Show()
		{
			_glowChair7.PostStateMachineEvent("show");
		}
		public void GlowChair8_Hide()
		{
			_glowChair8.PostStateMachineEvent("hide");
		}
		public void GlowChair8_Show()
		{
			_glowChair8.PostStateMachineEvent("show");
		}
		/// <summary>
		/// The click sound node has only these two wrappers; no index-based method here touches it.
		/// </summary>
		public void SoundClickMachines_Off()
		{
			_soundClickMachines.PostStateMachineEvent("off");
		}
		public void SoundClickMachines_Play()
		{
			_soundClickMachines.PostStateMachineEvent("play");
		}
		/// <summary>
		/// Lookups run top-down: slotsContainer before the buttons and chairs, buttons before their
		/// children, and arrowContainer before arrow, because each FindById runs on a node found
		/// earlier. The base implementation is called only after every field is filled.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Searched from _sceneObject; every other lookup in this method is rooted at a node
			// found in an earlier step.
			_slotsContainer = _sceneObject.FindById<ControlNode>("slotsContainer");
			_soundClickMachines = _sceneObject.FindById<ControlNode>("soundClickMachines");
			_enterMaschineBtn1 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn1");
			_enterMaschineBtn2 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn2");
			_enterMaschineBtn3 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn3");
			_enterMaschineBtn4 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn4");
			_enterMaschineBtn5 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn5");
			_enterMaschineBtn6 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn6");
			_enterMaschineBtn7 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn7");
			_enterMaschineBtn8 = _slotsContainer.FindById<ButtonNode>("enterMaschineBtn8");
			_glowChair1 = _slotsContainer.FindById<ControlNode>("glowChair1");
			_glowChair2 = _slotsContainer.FindById<ControlNode>("glowChair2");
			_glowChair3 = _slotsContainer.FindById<ControlNode>("glowChair3");
			_glowChair4 = _slotsContainer.FindById<ControlNode>("glowChair4");
			_glowChair5 = _slotsContainer.FindById<ControlNode>("glowChair5");
			_glowChair6 = _slotsContainer.FindById<ControlNode>("glowChair6");
			_glowChair7 = _slotsContainer.FindById<ControlNode>("glowChair7");
			_glowChair8 = _slotsContainer.FindById<ControlNode>("glowChair8");
			_enterMaschineBtn1glowChoice = _enterMaschineBtn1.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn2glowChoice = _enterMaschineBtn2.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn3glowChoice = _enterMaschineBtn3.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn4glowChoice = _enterMaschineBtn4.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn5glowChoice = _enterMaschineBtn5.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn6glowChoice = _enterMaschineBtn6.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn7glowChoice = _enterMaschineBtn7.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn8glowChoice = _enterMaschineBtn8.FindById<ControlNode>("glowChoice");
			_enterMaschineBtn1screenGame = _enterMaschineBtn1.FindById<ControlNode>("screenGame");
			_enterMaschineBtn2screenGame = _enterMaschineBtn2.FindById<ControlNode>("screenGame");
			_enterMaschineBtn3screenGame = _enterMaschineBtn3.FindById<ControlNode>("screenGame");
			_enterMaschineBtn4screenGame = _enterMaschineBtn4.FindById<ControlNode>("screenGame");
			_enterMaschineBtn5screenGame = _enterMaschineBtn5.FindById<ControlNode>("screenGame");
			_enterMaschineBtn6screenGame = _enterMaschineBtn6.FindById<ControlNode>("screenGame");
			_enterMaschineBtn7screenGame = _enterMaschineBtn7.FindById<ControlNode>("screenGame");
			_enterMaschineBtn8screenGame = _enterMaschineBtn8.FindById<ControlNode>("screenGame");
			_enterMaschineBtn1arrowContainer = _enterMaschineBtn1.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn2arrowContainer = _enterMaschineBtn2.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn3arrowContainer = _enterMaschineBtn3.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn4arrowContainer = _enterMaschineBtn4.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn5arrowContainer = _enterMaschineBtn5.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn6arrowContainer = _enterMaschineBtn6.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn7arrowContainer = _enterMaschineBtn7.FindById<ControlNode>("arrowContainer");
			_enterMaschineBtn8arrowContainer = _enterMaschineBtn8.FindById<ControlNode>("arrowContainer");
			_glowChair1glowChair2 = _glowChair1.FindById<ContainerNode>("glowChair2");
			_glowChair2glowChair2 = _glowChair2.FindById<ContainerNode>("glowChair2");
			_glowChair3glowChair2 = _glowChair3.FindById<ContainerNode>("glowChair2");
			_glowChair4glowChair2 = _glowChair4.FindById<ContainerNode>("glowChair2");
			_glowChair5glowChair2 = _glowChair5.FindById<ContainerNode>("glowChair2");
			_glowChair6glowChair2 = _glowChair6.FindById<ContainerNode>("glowChair2");
			_glowChair7glowChair2 = _glowChair7.FindById<ContainerNode>("glowChair2");
			_glowChair8glowChair2 = _glowChair8.FindById<ContainerNode>("glowChair2");
			_enterMaschineBtn1arrowContainerarrow = _enterMaschineBtn1arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn2arrowContainerarrow = _enterMaschineBtn2arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn3arrowContainerarrow = _enterMaschineBtn3arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn4arrowContainerarrow = _enterMaschineBtn4arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn5arrowContainerarrow = _enterMaschineBtn5arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn6arrowContainerarrow = _enterMaschineBtn6arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn7arrowContainerarrow = _enterMaschineBtn7arrowContainer.FindById<ControlNode>("arrow");
			_enterMaschineBtn8arrowContainerarrow = _enterMaschineBtn8arrowContainer.FindById<ControlNode>("arrow");
		    // Called last, after all fields have been assigned.
		    base.InitializeComponents();
		}

        /// <summary>
        /// InitMachines and InitChairGlows copy the button and chair fields as they are at this
        /// point, so InitializeComponents must already have filled them; otherwise both arrays hold
        /// nulls and the index-based methods fail.
        /// </summary>
        public SocialLiftSlotsView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
        {
			InitMachines();
			InitChairGlows();
		}

		/// <summary>
		/// Fixes the machineId order: position in this list is the id every index-based method
		/// expects.
		/// </summary>
		private void InitMachines()
		{
			_machines = new ButtonNode[] {
				_enterMaschineBtn1,
				_enterMaschineBtn2,
				_enterMaschineBtn3,
				_enterMaschineBtn4,
				_enterMaschineBtn5,
				_enterMaschineBtn6,
				_enterMaschineBtn7,
				_enterMaschineBtn8,
			};
		}

		/// <summary>
		/// Same order as InitMachines, which keeps a machineId pointing at the matching chair.
		/// </summary>
		private void InitChairGlows()
		{
			_chairGlows = new ControlNode[] {
				_glowChair1,
				_glowChair2,
				_glowChair3,
				_glowChair4,
				_glowChair5,
				_glowChair6,
				_glowChair7,
				_glowChair8,
			};
		}

		/// <summary>
		/// Sends "staticScreen" before "playSpinScreen", so the spin event always follows a
		/// static-screen event, whatever state the screen was in.
		/// </summary>
		public void PlaySpinningAnimation( int machineId )
		{
			var slotsContainer = _machines[machineId].FindById<ControlNode>( "screenGame" );
			slotsContainer.StateMachine.SendEvent( new ParamEvent<string>( "staticScreen" ) );
			slotsContainer.StateMachine.SendEvent( new ParamEvent<string>( "playSpinScreen" ) );
		}

		/// <summary>
		/// Sends only "staticScreen"; calling it on a machine that is not spinning sends the same
		/// event again.
		/// </summary>
		public void StopSpinningAnimation( int machineId )
		{
			var slotsContainer = _machines[machineId].FindById<ControlNode>( "screenGame" );
			slotsContainer.StateMachine.SendEvent( new ParamEvent<string>( "staticScreen" ) );
		}

		/// <summary>
		/// Shows a hot or cold arrow over one machine, or hides it for None. Example: Hot with
		/// withAppearanceAnimation true on an idle machine sends "hotSlot" to the arrow, then
		/// "showArrow" to its container. Repeating that call does nothing, while a later Cold call
		/// sends "coldSlot" and then "showArrow" again.
		/// </summary>
		public void ShowMachineStateIndication( int machineId, MachineIndicationType type, bool withAppearanceAnimation )
		{
			// None never reaches GetMachineIndicationStateName; it is sent to the hide path
			// instead.
			if ( type == MachineIndicationType.None )
			{
				HideMachineStateIndication( machineId );
				return;
			}

			// Both nodes are looked up again on each call, under the button at this index, instead
			// of using the cached per-button fields.
			var arrowContainer = _machines[machineId].FindById<ControlNode>( "arrowContainer" );
			var arrow = arrowContainer.FindById<ControlNode>( "arrow" );

			var stateName = GetMachineIndicationStateName( type );

			// Counts as showing only while the container is in "showArrow" or "staticArrow";
			// "default" and "hideArrow" count as not showing.
			var isIndicationPlaying = arrowContainer.StateMachine.GetActiveStates().Any( s => s.Id == "showArrow" || s.Id == "staticArrow" );
			// Compares the arrow's active state ids with the event name, so this only matches when
			// the arrow's state ids equal the event names that GetMachineIndicationStateName
			// returns.
			var isThisIndicationTypeAlreadyPlaying = arrow.StateMachine.GetActiveStates().Any( s => s.Id == stateName );

			// Skips only when the arrow is both visible and already of this type; a visible arrow
			// of the other type, or a hidden arrow of this type, is sent both events again.
			if ( isIndicationPlaying && isThisIndicationTypeAlreadyPlaying )
				return;

			// The arrow type is set before the container is told to show it.
			arrow.StateMachine.SendEvent( new ParamEvent<string>( stateName ) );

			// withAppearanceAnimation picks between the animated "showArrow" and the static
			// "staticArrow" event.
			var arrowState = withAppearanceAnimation ? "showArrow" : "staticArrow";
			arrowContainer.StateMachine.SendEvent( new ParamEvent<string>( arrowState ) );
		}

		/// <summary>
		/// Reached only from ShowMachineStateIndication with None.
		/// </summary>
		private void HideMachineStateIndication( int machineId )
		{
			var arrowContainer = _machines[machineId].FindById<ControlNode>( "arrowContainer" );

			// "hideArrow" is sent only when the arrow is showing, so hiding a machine with no
			// arrow sends no event.
			var isIndicationPlaying = arrowContainer.StateMachine.GetActiveStates().Any( s => s.Id == "showArrow" || s.Id == "staticArrow" );
			if ( isIndicationPlaying )
				arrowContainer.StateMachine.SendEvent( new ParamEvent<string>( "hideArrow" ) );
		}

		/// <summary>
		/// Uses the "glowChoice" child of the button; nothing here tracks which machine is
		/// selected, so selecting one machine does not unselect another.
		/// </summary>
		public void SelectMachine( int machineId )
		{
			_machines[machineId].FindById<ControlNode>( "glowChoice" ).StateMachine.SendEvent( new ParamEvent<string>( "show" ) );
		}

		public void UnselectMachine( int machineId )
		{
			_machines[machineId].FindById<ControlNode>( "glowChoice" ).StateMachine.SendEvent( new ParamEvent<string>( "hide" ) );
		}

		/// <summary>
		/// Only sets the button's Disabled flag; the glow, arrow and screen nodes are left as they
		/// are.
		/// </summary>
		public void EnableMachine( int machineId )
		{
			_machines[machineId].Disabled = false;
		}

		public void DisableMachine( int machineId )
		{
			_machines[machineId].Disabled = true;
		}

		/// <summary>
		/// Sends "hide" before "show", so the show event always follows a hide event, even when
		/// that chair was already glowing.
		/// </summary>
		public void PlayChairGlowAnimation( int machineId )
		{
			StopChairGlowAnimation( machineId );
			_chairGlows[machineId].StateMachine.SendEvent( new ParamEvent<string>( "show" ) );
		}

		public void StopChairGlowAnimation( int machineId )
		{
			_chairGlows[machineId].StateMachine.SendEvent( new ParamEvent<string>( "hide" ) );
		}

		/// <summary>
		/// Sends "hide" to all eight chair glows, including ones that are already hidden.
		/// </summary>
		public void StopAllChairGlowAnimation()
		{
			_chairGlows.Each( chair => chair.StateMachine.SendEvent( new ParamEvent<string>( "hide" ) ) );
		}

		/// <summary>
		/// Subscribers run only on an explicit dispose (disposing true), and before the base class
		/// releases the scene.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				Disposing();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Maps Hot to "hotSlot" and Cold to "coldSlot". These names are sent to the arrow node and
		/// also compared with its active state ids.
		/// </summary>
		private string GetMachineIndicationStateName( MachineIndicationType type )
		{
			switch ( type )
			{
				case MachineIndicationType.Hot:
					return "hotSlot";

				case MachineIndicationType.Cold:
					return "coldSlot";

				// Any other value, None included, gives "default"; ShowMachineStateIndication
				// handles None before this is reached.
				default:
					return "default";
			}
		}
	}
}
