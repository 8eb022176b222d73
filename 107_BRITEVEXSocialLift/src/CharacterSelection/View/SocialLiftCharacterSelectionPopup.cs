/*
 * Popup view for choosing among six characters, bound to a scene resource and driven by posting
 * named events to the state machines of its scene nodes. InitializeComponents looks up every node
 * under the root "popup" node. The constructor then wires each character button to
 * CharacterSelected with a fixed id and the confirm button to ConfirmClicked. SelectCharacter and
 * UnselectCharacter build selection frame ids from the number, so the ids the presenter uses must
 * match the node names. The public one-line methods near the end each post a single event name to
 * one node.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.CharacterSelection.View.Contract;
using System;
using System.Threading;

namespace BRITEVEX.SocialLift.CharacterSelection.View
{
    /// <summary>
    /// Loads the V3 scene object at this path and builds it as a popup.
    /// </summary>
    [SceneResource("SocialLiftModule/FloorFeature/SelectionCharacter/scene.object", ScreenConstructor.Popup, SceneVersion.V3)]
    public class SocialLiftCharacterSelectionPopup : PopupV3<Unit>, ISocialLiftSelectionScreenView
    {
        /// <summary>
        /// Root of the popup's controls. All other nodes are searched under it, and its own state
        /// machine plays show and hide.
        /// </summary>
        public ControlNode _popup;

        /// <summary>
        /// The character button and frame fields are numbered 1 to 6 to match the node names and
        /// the ids sent through CharacterSelected.
        /// </summary>
        public ButtonNode _character_1;

        public ButtonNode _character_5;

        public ButtonNode _character_2;

        public ButtonNode _character_4;

        public ButtonNode _character_6;

        public ButtonNode _character_3;

        /// <summary>
        /// Receives events only through Arrow_Default and Arrow_Bottom.
        /// </summary>
        public ControlNode _arrow;

        public ButtonNode _btnConfirm;

        /// <summary>
        /// Shows the current pick: it receives "character_N" when a character is selected and
        /// "default" when one is unselected.
        /// </summary>
        public ControlNode _choosenCharacter;

        /// <summary>
        /// Each frame takes "show" when its character is picked and "default" when it is dropped.
        /// </summary>
        public ControlNode _selectionFrame_1;

        public ControlNode _selectionFrame_5;

        public ControlNode _selectionFrame_2;

        public ControlNode _selectionFrame_4;

        public ControlNode _selectionFrame_6;

        public ControlNode _selectionFrame_3;

        /// <summary>
        /// The three sound nodes take "play" or "default" through the Sound_ methods.
        /// </summary>
        public ControlNode _sound_show;

        public ControlNode _sound_btn;

        public ControlNode _sound_choose;

        /// <summary>
        /// The events start with empty handlers, so raising them with no subscriber does not throw.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action ConfirmClicked = () => { };
        public event Action<int> CharacterSelected = characterType => { };

        /// <summary>
        /// Subscribe dereferences the button fields, which only InitializeComponents assigns, so
        /// they must already be set when this body runs.
        /// </summary>
        public SocialLiftCharacterSelectionPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(rootSceneObject, contentManager)
        {
            Subscribe();
        }
        
        private void Subscribe()
        {
            _btnConfirm.Clicked += () => ConfirmClicked();
            AddCharacterEventListeners();
        }
        
        private void AddCharacterEventListeners()
        {
            // Each button reports its own fixed id, e.g. a click on the fourth button raises
            // CharacterSelected(4).
            _character_1.Clicked += () => CharacterSelected(1);
            _character_2.Clicked += () => CharacterSelected(2);
            _character_3.Clicked += () => CharacterSelected(3);
            _character_4.Clicked += () => CharacterSelected(4);
            _character_5.Clicked += () => CharacterSelected(5);
            _character_6.Clicked += () => CharacterSelected(6);
        }

        public override void OnShow()
        {
            base.OnShow();
            // After the base showing logic, the popup node's "show" event plays its entry.
            Popup_Show();
        }

        /// <summary>
        /// Waits for the popup node to finish handling "hide", then DoClose ends the popup with
        /// Unit.Nothing. CancellationToken.None keeps the hide from being cancelled. Because the
        /// method is async void, the caller returns before this completes.
        /// </summary>
        public async void CloseView()
        {
            await _popup.PostStateMachineEventAsync("hide",  CancellationToken.None);
            DoClose(Unit.Nothing);
        }

        public void SelectCharacter(int characterId)
        {
            _choosenCharacter.PostStateMachineEvent($"character_{characterId}");
            // The frame is found by id rather than through the fields, e.g. id 4 looks up
            // "selectionFrame_4".
            _popup.FindById<ControlNode>($"selectionFrame_{characterId}").PostStateMachineEvent($"show");
        }

        public void UnselectCharacter(int characterId)
        {
            // Resets the chosen-character node before hiding the frame. The presenter calls
            // SelectCharacter right after this, which sets the node to the new character.
            ChoosenCharacter_Default();
            _popup.FindById<ControlNode>($"selectionFrame_{characterId}").PostStateMachineEvent($"default");
        }

        public void DisableConfirm()
        {
            // Sets the button's Disabled flag directly rather than posting "dis" through
            // BtnConfirm_Dis.
            _btnConfirm.Disabled = true;
        }

        /// <summary>
        /// Overridden as empty, so the back button triggers nothing here and closing goes through
        /// CloseView.
        /// </summary>
        protected override void OnBackButton() { }

        protected override void Dispose(bool disposing)
        {
            // Disposing is raised only for an explicit dispose, before the base class releases its
            // resources.
            if (disposing)
                Disposing();

            base.Dispose(disposing);
        }

        /// <summary>
        /// From here on, each wrapper posts one fixed event name to one node; Popup_Show is the one
        /// OnShow uses.
        /// </summary>
        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_Static()
        {
            _popup.PostStateMachineEvent("static");
        }

        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }

		/// <summary>
		/// Posts "up" to the numbered character button.
		/// </summary>
		public void Character_1_Up()
        {
            _character_1.PostStateMachineEvent("up");
        }

		public void Character_5_Up()
        {
            _character_5.PostStateMachineEvent("up");
        }

		public void Character_2_Up()
        {
            _character_2.PostStateMachineEvent("up");
        }

		public void Character_4_Up()
        {
            _character_4.PostStateMachineEvent("up");
        }

		public void Character_6_Up()
        {
            _character_6.PostStateMachineEvent("up");
        }

		public void Character_3_Up()
        {
            _character_3.PostStateMachineEvent("up");
        }

        public void Arrow_Default()
        {
            _arrow.PostStateMachineEvent("default");
        }

        public void Arrow_Bottom()
        {
            _arrow.PostStateMachineEvent("bottom");
        }

		/// <summary>
		/// The confirm button takes "up" or "dis".
		/// </summary>
		public void BtnConfirm_Up()
        {
            _btnConfirm.PostStateMachineEvent("up");
        }

		public void BtnConfirm_Dis()
        {
            _btnConfirm.PostStateMachineEvent("dis");
        }

        public void ChoosenCharacter_Default()
        {
            _choosenCharacter.PostStateMachineEvent("default");
        }

        /// <summary>
        /// These post the same "character_N" names that SelectCharacter builds from an id.
        /// </summary>
        public void ChoosenCharacter_Character1()
        {
            _choosenCharacter.PostStateMachineEvent("character_1");
        }

        public void ChoosenCharacter_Character2()
        {
            _choosenCharacter.PostStateMachineEvent("character_2");
        }

        public void ChoosenCharacter_Character3()
        {
            _choosenCharacter.PostStateMachineEvent("character_3");
        }

        public void ChoosenCharacter_Character4()
        {
            _choosenCharacter.PostStateMachineEvent("character_4");
        }

        public void ChoosenCharacter_Character5()
        {
            _choosenCharacter.PostStateMachineEvent("character_5");
        }

        public void ChoosenCharacter_Character6()
        {
            _choosenCharacter.PostStateMachineEvent("character_6");
        }

        /// <summary>
        /// Each frame wrapper does for one fixed frame what SelectCharacter and UnselectCharacter
        /// do by id.
        /// </summary>
        public void SelectionFrame_1_Default()
        {
            _selectionFrame_1.PostStateMachineEvent("default");
        }

        public void SelectionFrame_1_Show()
        {
            _selectionFrame_1.PostStateMachineEvent("show");
        }

        public void SelectionFrame_5_Default()
        {
            _selectionFrame_5.PostStateMachineEvent("default");
        }

        public void SelectionFrame_5_Show()
        {
            _selectionFrame_5.PostStateMachineEvent("show");
        }

        public void SelectionFrame_2_Default()
        {
            _selectionFrame_2.PostStateMachineEvent("default");
        }

        public void SelectionFrame_2_Show()
        {
            _selectionFrame_2.PostStateMachineEvent("show");
        }

        public void SelectionFrame_4_Default()
        {
            _selectionFrame_4.PostStateMachineEvent("default");
        }

        public void SelectionFrame_4_Show()
        {
            _selectionFrame_4.PostStateMachineEvent("show");
        }

        public void SelectionFrame_6_Default()
        {
            _selectionFrame_6.PostStateMachineEvent("default");
        }

        public void SelectionFrame_6_Show()
        {
            _selectionFrame_6.PostStateMachineEvent("show");
        }

        public void SelectionFrame_3_Default()
        {
            _selectionFrame_3.PostStateMachineEvent("default");
        }

        public void SelectionFrame_3_Show()
        {
            _selectionFrame_3.PostStateMachineEvent("show");
        }

        public void Sound_show_Default()
        {
            _sound_show.PostStateMachineEvent("default");
        }

        public void Sound_show_Play()
        {
            _sound_show.PostStateMachineEvent("play");
        }

        public void Sound_btn_Default()
        {
            _sound_btn.PostStateMachineEvent("default");
        }

        public void Sound_btn_Play()
        {
            _sound_btn.PostStateMachineEvent("play");
        }

        public void Sound_choose_Default()
        {
            _sound_choose.PostStateMachineEvent("default");
        }

        public void Sound_choose_Play()
        {
            _sound_choose.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            // The popup node is found under the scene root first, because every other node is
            // looked up inside it.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _character_1 = _popup.FindById<ButtonNode>("character_1");
            _character_5 = _popup.FindById<ButtonNode>("character_5");
            _character_2 = _popup.FindById<ButtonNode>("character_2");
            _character_4 = _popup.FindById<ButtonNode>("character_4");
            _character_6 = _popup.FindById<ButtonNode>("character_6");
            _character_3 = _popup.FindById<ButtonNode>("character_3");
            _arrow = _popup.FindById<ControlNode>("arrow");
            _btnConfirm = _popup.FindById<ButtonNode>("btnConfirm");
            _choosenCharacter = _popup.FindById<ControlNode>("choosenCharacter");
            _selectionFrame_1 = _popup.FindById<ControlNode>("selectionFrame_1");
            _selectionFrame_5 = _popup.FindById<ControlNode>("selectionFrame_5");
            _selectionFrame_2 = _popup.FindById<ControlNode>("selectionFrame_2");
            _selectionFrame_4 = _popup.FindById<ControlNode>("selectionFrame_4");
            _selectionFrame_6 = _popup.FindById<ControlNode>("selectionFrame_6");
            _selectionFrame_3 = _popup.FindById<ControlNode>("selectionFrame_3");
            _sound_show = _popup.FindById<ControlNode>("sound_show");
            _sound_btn = _popup.FindById<ControlNode>("sound_btn");
            _sound_choose = _popup.FindById<ControlNode>("sound_choose");
            // The base initialization runs after all fields are assigned.
            base.InitializeComponents();
        }
    }
}
