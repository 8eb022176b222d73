/*
 * Shows a confirmation popup that holds one large card and resolves with a ConfirmationResult.
 * InitializeComponents looks up the card holder, texts and buttons by id in the scene named by the
 * attribute. The constructor then ties the OK and close buttons to their results. SetData swaps
 * the shown card, and the button methods post named events to each button's state machine.
 */
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Components;
using Monosyne.Content;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	[SceneResource( @"SlotoCardsVer2/WildCard/sceneWildCardAreYouSure.object" )]
	public class WildCardConfirmationPopup: 
		PopupV3<ConfirmationResult>, 
		IWildCardConfirmationView
	{
		private readonly ICardsViewFactory _cardsViewFactory;
		private ICardView _cardView;

		/// <summary>
		/// Both buttons are used here, so InitializeComponents must already have found them before
		/// this body runs.
		/// </summary>
		public WildCardConfirmationPopup( ContainerNode node, IHierarchicContentManager contentManager, ICardsViewFactory cardsViewFactory ) : base( node, contentManager )
		{
			_cardsViewFactory = cardsViewFactory;

			HandleCloseButton( _closeBtn, ConfirmationResult.Close );
			HandleCloseButton( _okBtn, ConfirmationResult.Confirm );
		}

		/// <summary>
		/// The previous card is hidden and removed from the holder before a new big card of the
		/// data's type is built, so the holder shows at most one card. The data is applied after
		/// the node is attached.
		/// </summary>
		public void SetData( CardViewData data )
		{
			if ( _cardView != null )
			{
				_cardView.SetActive( false );
				_cardItemHolder.RemoveChild( _cardView.Node );
			}

			_cardView = _cardsViewFactory.CreateBigCardView( data.CardType, CardViewVersion.New );
			_cardItemHolder.AddChild( _cardView.Node );
			_cardView.SetData( data );
		}

		/// <summary>
		/// On explicit disposal the popup detaches itself from its parent node before the base
		/// class releases the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DetachFromParent();
			}

			base.Dispose( disposing );
		}

		public void OkBtn_NoSoundHover( )
		{
			_okBtn.PostStateMachineEvent( "noSoundHover" );
		}
		public void OkBtn_YesSoundHover( )
		{
			_okBtn.PostStateMachineEvent( "yesSoundHover" );
		}
		public void OkBtn_Up( )
		{
			_okBtn.PostStateMachineEvent( "up" );
		}
		public void OkBtn_Disabled( )
		{
			_okBtn.PostStateMachineEvent( "disabled" );
		}
		public void CloseBtn_NoSoundHover( )
		{
			_closeBtn.PostStateMachineEvent( "noSoundHover" );
		}
		public void CloseBtn_YesSoundHover( )
		{
			_closeBtn.PostStateMachineEvent( "yesSoundHover" );
		}
		public void CloseBtn_Up( )
		{
			_closeBtn.PostStateMachineEvent( "up" );
		}

		protected override void InitializeComponents( )
		{
			_cardItemHolder = _sceneObject.FindById<ControlNode>( "CardItemHolder" );
			_wildCardLine6Txt = _sceneObject.FindById<BitmapTextNode>( "wildCardLine6Txt" );
			_okBtn = _sceneObject.FindById<ButtonNode>( "okBtn" );
			_closeBtn = _sceneObject.FindById<ButtonNode>( "closeBtn" );
			// The OK label is searched under okBtn, not the whole scene, so it must be a child of
			// that button.
			_wildCardLine7Txt = _okBtn.FindById<BitmapTextNode>( "wildCardLine7Txt" );
			
			base.InitializeComponents();
		}
		public ControlNode _cardItemHolder;
		public BitmapTextNode _wildCardLine6Txt;
		public ButtonNode _okBtn;
		public ButtonNode _closeBtn;
		public BitmapTextNode _wildCardLine7Txt;
	}
}
