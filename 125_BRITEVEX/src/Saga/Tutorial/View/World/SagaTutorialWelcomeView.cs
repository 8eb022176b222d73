/*
 * Shows the welcome popup as a tutorial step with no clickable areas, no highlight targets and no
 * highlight mask. The popup and its text nodes are found by id in InitializeComponents. Showing,
 * idling, hiding and clearing are named events posted to the popup node's state machine. The
 * tap-to-continue text is toggled through its Hidden flag.
 */
using Autofac;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using Monosyne.Graphics;
using BRITEVEX.Saga.View;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Saga.Tutorial.View.World
{
	[SceneResource( "Saga/WelcomePopup/scenePopupWelcome.object", ScreenConstructor.Specific, SceneVersion.V1 )]
	public class SagaTutorialWelcomeView : SagaPopupBase, ISagaTutorialStepView
	{
		public ControlNode _popup;
		public MultilineBitmapTextNode _descriptionTxt;
		public BitmapTextNode _islandBayTxt;
		public BitmapTextNode _welcomeTxt;
		public BitmapTextNode _tapToContinueTxt;

		public SagaTutorialWelcomeView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base( rootNode, contentManager )
		{
			// Raises the draw order by one above whatever the base constructor set.
			DrawOrder++;
		}

		public WidgetNode[] ClickableAreaNodes
		{
			get
			{
				// A new empty array on each read, so no clickable area is reported.
				return new WidgetNode[] { };
			}
		}

		public Vector2D[] HighlightTargets
		{
			get
			{
				// Empty as well, so there is no highlight position.
				return new Vector2D[] { };
			}
		}

		public ContainerNode RootNode
		{
			get
			{
				return this;
			}
		}

		public IContentManager GetContentManager
		{
			get
			{
				return this.ContentManager;
			}
		}

		public Texture2D HighlightMaskTexture
		{
			get
			{
				// Returns null rather than loading any texture.
				return null;
			}
		}

		/// <summary>
		/// The body is empty and does not call the base, so the base back-button handling never
		/// runs for this popup.
		/// </summary>
		protected override void OnBackButton()
		{
			// Saga tutorial couldn't be interrupt
		}

		public void HidePopup()
		{
			// HidePopup and ShowPopup only forward to the matching Popup_ event methods.
			this.Popup_Hide();
		}

		public void ShowPopup()
		{
			this.Popup_Show();
		}

		public void HideTapMessage()
		{
			// Only the visibility flag changes; the text node itself stays assigned.
			this._tapToContinueTxt.Hidden = true;
		}

		public void ShowTapMessage()
		{
			this._tapToContinueTxt.Hidden = false;
		}
		public void Popup_Empty()
		{
			this._popup.PostStateMachineEvent( "empty" );
		}

		public void Popup_Show()
		{
			this._popup.PostStateMachineEvent( "show" );
		}

		public void Popup_Idle()
		{
			this._popup.PostStateMachineEvent( "idle" );
		}

		public void Popup_Hide()
		{
			this._popup.PostStateMachineEvent( "hide" );
		}

		protected override void InitializeComponents()
		{
			// The text nodes are searched under the popup node, so the popup must be found first.
			this._popup = this._sceneObject.FindById<ControlNode>( "popup" );
			this._descriptionTxt = this._popup.FindById<MultilineBitmapTextNode>( "descriptionTxt" );
			this._islandBayTxt = this._popup.FindById<BitmapTextNode>( "islandBayTxt" );
			this._welcomeTxt = this._popup.FindById<BitmapTextNode>( "welcomeTxt" );
			this._tapToContinueTxt = this._popup.FindById<BitmapTextNode>( "tapToContinueTxt" );
			base.InitializeComponents();
		}
	}
}
