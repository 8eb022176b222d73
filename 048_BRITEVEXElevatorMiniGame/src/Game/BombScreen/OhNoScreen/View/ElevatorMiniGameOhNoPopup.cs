/*
 * Shows the bomb-hit popup from a scene resource and exposes its buttons and placeholders to the
 * presenter through the popup interface. InitializeComponents finds each node by id. Each lookup
 * searches inside a node found earlier, so parents must be looked up before their children. The
 * small methods post named events to node state machines to switch the visual states.
 * SetFirstTimeMode selects the tutorial or the regular Keep Playing layout, and
 * SetKeepPlayingButtonPrice writes the price on the regular button.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.Port;
using SF.Common.UI;
using SF.Common.UI.Animation;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.AwaitAnimation;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.View
{
	[SceneResource("Elevator/Popups/LastChance/sceneOhNoPopup@.object")]
	public class ElevatorMiniGameOhNoPopup : PopupV3<Unit>, IElevatorMiniGameOhNoPopup, ICancellable, IGemsHolderView, ILayoutRewardsComponentHolder
	{
		/// <summary>
		/// These public fields stay null until InitializeComponents fills them from the scene tree.
		/// </summary>
		public ControlNode                            _popupOhNo                    ;
		public ButtonNode                             _btnGiveUp                    ;
		public LayeredBitmap3TextNode                 _infoLoseRewards              ;
		public ControlNode                            _loseIconAndPrizePlaceHolder  ;
		public ContainerNode                          _gemsIndicatorObject          ;
		public ControlNode                            _btnKeepPlayingStates         ;
		public LayeredBitmap3TextNode                 _txtGiveUp                    ;
		public ContainerNode                          _rewardPlaceholder            ;
		public ControlNode                            _loseIconStates               ;
		public ButtonNode                             _btnKeepPlaying               ;
		public ButtonNode                             _fakeBtn                      ;
		public ButtonNode                             _btnKeepPlayingFirstTime      ;
		public ContainerNode                          _loseIcon_0                   ;
		public ContainerNode                          _loseIcon_1                   ;
		public ContainerNode                          _loseIcon_2                   ;
		public ContainerNode                          _loseIcon_3                   ;
		public ContainerNode                          _loseIcon_4                   ;
		public BitmapTextNode                         _txtKeepPlaying               ;
		public BitmapTextNode                         _txtKeepPlayingFirstTime      ;
		public BitmapTextNode                         _txtFirstTime                 ;
		public BitmapTextNode                         _txtFree                      ;
		/// <summary>
		/// The two meshes share the id "keepPlayingTxtCon" and are told apart only by the button
		/// each one is looked up under.
		/// </summary>
		public MeshNode                               _btnKeepPlayingkeepPlayingTxtCon   ;
		public MeshNode                               _btnKeepPlayingFirstTimekeepPlayingTxtCon   ;







		public ButtonNode GiveUpButton => _btnGiveUp;
		public ButtonNode KeepPlaying => _btnKeepPlaying;
		public ButtonNode KeepPlayingFirstTimeButton => _btnKeepPlayingFirstTime;
		public ContainerNode GemsPlaceholder => _gemsIndicatorObject;
		public ContainerNode Placeholder => _rewardPlaceholder;
		/// <summary>
		/// The dynamic web image goes into the first of the five lose icon containers; the other
		/// four are looked up but not exposed.
		/// </summary>
		public ContainerNode DynamicImagePlaceholder => _loseIcon_0;
		/// <summary>
		/// Comes from the base class's scene object, and the presenter needs it to build a
		/// WebImageNode.
		/// </summary>
		public Monosyne.Game SceneGame => _sceneObject.Game;

		public ElevatorMiniGameOhNoPopup(
			[NotNull] ContainerNode node
			, [NotNull] IHierarchicContentManager contentManager
		) : base(node, contentManager)
		{
		}

		public void SetKeepPlayingButtonPrice(string price)
		{
			// Only the regular button's text changes; the first-time button's texts are left as
			// the scene defines them.
			_txtKeepPlaying.TextLineRenderer.Text = price;
		}


		/// <summary>
		/// First-time mode posts two events, the button layout and the popup's firstTime state;
		/// regular mode posts only the button layout and leaves the popup state alone.
		/// </summary>
		public void SetFirstTimeMode(bool firstTime)
		{
			if (firstTime)
			{
				BtnKeepPlayingStates_FirstTimeMode();
				PopupOhNo_FirstTime();
			}
			else
			{
				BtnKeepPlayingStates_RegularMode();
			}
		}

		/// <summary>
		/// The empty override replaces the base back-button handling, so pressing back does nothing
		/// here.
		/// </summary>
		protected override void OnBackButton()
		{
			// no exit on back button
		}

		/// <summary>
		/// The event strings here and below must match event names defined in the scene's state
		/// machines.
		/// </summary>
		public void PopupOhNo_Show()
		{
			_popupOhNo.PostStateMachineEvent("show");
		}


		public void PopupOhNo_Static()
		{
			_popupOhNo.PostStateMachineEvent("static");
		}

		public void PopupOhNo_FirstTime()
		{
			_popupOhNo.PostStateMachineEvent("firstTime");
		}

		public void BtnGiveUp_Up()
		{
			_btnGiveUp.PostStateMachineEvent("up");
		}


		public void LoseIconAndPrizePlaceHolder_Default()
		{
			_loseIconAndPrizePlaceHolder.PostStateMachineEvent("default");
		}

		public void LoseIconAndPrizePlaceHolder_LoseAnim()
		{
			_loseIconAndPrizePlaceHolder.PostStateMachineEvent("loseAnim");
		}


		public void LoseIconStates_Default()
		{
			_loseIconStates.PostStateMachineEvent("default");
		}

		public void LoseIconStates_Play()
		{
			_loseIconStates.PostStateMachineEvent("play");
		}


		public void BtnKeepPlayingStates_RegularMode()
		{
			_btnKeepPlayingStates.PostStateMachineEvent("regularMode");
		}

		public void BtnKeepPlayingStates_FirstTimeMode()
		{
			_btnKeepPlayingStates.PostStateMachineEvent("firstTimeMode");
		}


		public void BtnKeepPlaying_Up()
		{
			_btnKeepPlaying.PostStateMachineEvent("up");
		}


		public void FakeBtn_Up()
		{
			_fakeBtn.PostStateMachineEvent("up");
		}


		public void BtnKeepPlayingFirstTime_Up()
		{
			_btnKeepPlayingFirstTime.PostStateMachineEvent("up");
		}



		protected override void InitializeComponents()
		{
			// Only the root lookup starts at the scene object; every later lookup is scoped to a
			// node found above it.
			_popupOhNo = _sceneObject.FindById<ControlNode>("popupOhNo");
			_btnGiveUp = _popupOhNo.FindById<ButtonNode>("btnGiveUp");
			_infoLoseRewards = _popupOhNo.FindById<LayeredBitmap3TextNode>("infoLoseRewards");
			_loseIconAndPrizePlaceHolder = _popupOhNo.FindById<ControlNode>("loseIconAndPrizePlaceHolder");
			_gemsIndicatorObject = _popupOhNo.FindById<ContainerNode>("gemsIndicatorObject");
			_btnKeepPlayingStates = _popupOhNo.FindById<ControlNode>("btnKeepPlayingStates");
			// The Give Up text is searched only inside the Give Up button.
			_txtGiveUp = _btnGiveUp.FindById<LayeredBitmap3TextNode>("txtGiveUp");
			_rewardPlaceholder = _loseIconAndPrizePlaceHolder.FindById<ContainerNode>("rewardPlaceholder");
			_loseIconStates = _loseIconAndPrizePlaceHolder.FindById<ControlNode>("loseIconStates");
			// All three buttons sit under the state node, which switches between the regular and
			// first-time layouts.
			_btnKeepPlaying = _btnKeepPlayingStates.FindById<ButtonNode>("btnKeepPlaying");
			_fakeBtn = _btnKeepPlayingStates.FindById<ButtonNode>("fakeBtn");
			_btnKeepPlayingFirstTime = _btnKeepPlayingStates.FindById<ButtonNode>("btnKeepPlayingFirstTime");
			// The five lose icon containers are children of the lose icon state node, not of the
			// popup root.
			_loseIcon_0 = _loseIconStates.FindById<ContainerNode>("loseIcon_0");
			_loseIcon_1 = _loseIconStates.FindById<ContainerNode>("loseIcon_1");
			_loseIcon_2 = _loseIconStates.FindById<ContainerNode>("loseIcon_2");
			_loseIcon_3 = _loseIconStates.FindById<ContainerNode>("loseIcon_3");
			_loseIcon_4 = _loseIconStates.FindById<ContainerNode>("loseIcon_4");
			_txtKeepPlaying = _btnKeepPlaying.FindById<BitmapTextNode>("txtKeepPlaying");
			// These three texts are searched only inside the first-time button.
			_txtKeepPlayingFirstTime = _btnKeepPlayingFirstTime.FindById<BitmapTextNode>("txtKeepPlayingFirstTime");
			_txtFirstTime = _btnKeepPlayingFirstTime.FindById<BitmapTextNode>("txtFirstTime");
			_txtFree = _btnKeepPlayingFirstTime.FindById<BitmapTextNode>("txtFree");
			// Scoping each lookup to its button resolves the shared id to two different meshes.
			_btnKeepPlayingkeepPlayingTxtCon = _btnKeepPlaying.FindById<MeshNode>("keepPlayingTxtCon");
			_btnKeepPlayingFirstTimekeepPlayingTxtCon = _btnKeepPlayingFirstTime.FindById<MeshNode>("keepPlayingTxtCon");

			// Runs after all lookups, so the base initialization can use the fields filled above.
			base.InitializeComponents();
		}
	}
}
