using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.View
{
    [SceneResource("Elevator/Popups/LastChance/sceneHoldOnPopup@.object")]
    public class ElevatorMiniGameHoldOnPopup
        : PopupV3<Unit>,
          IElevatorMiniGameHoldOnPopup
    {
        public ControlNode _popupHoldOn;
        public ButtonNode _btnImDone;
        public ButtonNode _btnOK;
        public ControlNode _actType;
        public ContainerNode _gemsIndicatorObject;
        public MultilineBitmapTextNode _untilTxtLine_0;
        public LayeredBitmap3TextNode _shanyTxtLine_1;
        public LayeredBitmap3TextNode _shanyTxtLine_0;
        public LayeredBitmap3TextNode _lastTxtLine_1;
        public LayeredBitmap3TextNode _lastTxtLine_0;

        public ElevatorMiniGameHoldOnPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Wired in the constructor, after InitializeComponents has found the buttons, and
            // removed in OnDeinitialize before the base deinitializes.
            _btnImDone.Clicked += OnDoneClicked;
            _btnOK.Clicked += OnKeepPlayingClicked;
        }
        
        protected override void OnDeinitialize()
        {
            _btnImDone.Clicked -= OnDoneClicked;
            _btnOK.Clicked -= OnKeepPlayingClicked;
            base.OnDeinitialize();
        }

        /// <summary>
        /// Empty override, so the base popup's back-button behaviour does not run and the player
        /// must choose one of the two buttons.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// The until-shiny layout uses one multiline node, so the whole description goes into a
        /// single text.
        /// </summary>
        public void SetUntilShinyDescription(string description)
        {
            _untilTxtLine_0.TextRenderer.Text = description;
        }

        public void SetShinyActDescription(string descriptionLine1, string descriptionLine2)
        {
            _shanyTxtLine_0.TextRenderer.Text = descriptionLine1;
            _shanyTxtLine_1.TextRenderer.Text = descriptionLine2;
        }

        public void SetLastActsDescription(string descriptionLine1, string descriptionLine2)
        {
            _lastTxtLine_0.TextRenderer.Text = descriptionLine1;
            _lastTxtLine_1.TextRenderer.Text = descriptionLine2;
        }

        public void ShowUntilShinyAct()
        {
            ActType_UntilShinyAct();
        }

        public void ShowShinyAct()
        {
            ActType_ShinyAct();
        }

        public void ShowLastActs()
        {
            ActType_LastAct();
        }

        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check while no
        /// one else is subscribed.
        /// </summary>
        public event Action KeepPlayingClicked = () => { };

        private void OnKeepPlayingClicked()
        {
            KeepPlayingClicked();
        }

        public event Action DoneClicked = () => { };

        private void OnDoneClicked()
        {
            DoneClicked();
        }

        /// <summary>
        /// State-machine helpers: the event names must match the states defined in the scene
        /// resource for each node.
        /// </summary>
        public void PopupHoldOn_Show()
        {
            _popupHoldOn.PostStateMachineEvent( "show" );
        }

        public void PopupHoldOn_Static()
        {
            _popupHoldOn.PostStateMachineEvent( "static" );
        }

        public void BtnImDone_Up()
        {
            _btnImDone.PostStateMachineEvent( "up" );
        }

        public void BtnOK_Up()
        {
            _btnOK.PostStateMachineEvent( "up" );
        }

        public void ActType_UntilShinyAct()
        {
            _actType.PostStateMachineEvent( "untilShinyAct" );
        }

        public void ActType_ShinyAct()
        {
            _actType.PostStateMachineEvent( "shinyAct" );
        }

        public void ActType_LastAct()
        {
            _actType.PostStateMachineEvent( "lastAct" );
        }

		/// <summary>
		/// Lookups are scoped: the buttons, actType and gems indicator are searched under
		/// popupHoldOn, and the text nodes under actType, so parents must be found before their
		/// children and the ids must sit under those parents.
		/// </summary>
		protected override void InitializeComponents()
		{
			this._popupHoldOn = this._sceneObject.FindById<ControlNode>("popupHoldOn");
			this._btnImDone = this._popupHoldOn.FindById<ButtonNode>("btnImDone");
			this._btnOK = this._popupHoldOn.FindById<ButtonNode>("btnOK");
			this._actType = this._popupHoldOn.FindById<ControlNode>("actType");
			this._gemsIndicatorObject = this._popupHoldOn.FindById<ContainerNode>("gemsIndicatorObject");
			this._untilTxtLine_0 = this._actType.FindById<MultilineBitmapTextNode>("untilTxtLine_0");
			this._shanyTxtLine_1 = this._actType.FindById<LayeredBitmap3TextNode>("shanyTxtLine_1");
			this._shanyTxtLine_0 = this._actType.FindById<LayeredBitmap3TextNode>("shanyTxtLine_0");
			this._lastTxtLine_1 = this._actType.FindById<LayeredBitmap3TextNode>("lastTxtLine_1");
			this._lastTxtLine_0 = this._actType.FindById<LayeredBitmap3TextNode>("lastTxtLine_0");
			base.InitializeComponents();
		}
    }
}
