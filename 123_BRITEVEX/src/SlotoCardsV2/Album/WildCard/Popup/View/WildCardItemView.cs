/*
 * Shows one small card in a selectable list item and raises CardClicked when its icon button is
 * pressed. SetData replaces the hosted card view, stores the data, and then reapplies the
 * selection mark and the availability shade. UpdateAvailability remembers the last filter mode in
 * _showOnlyMissing, so a later SetData keeps that mode. The alpha cover, selection indicator and
 * icon button are driven by posting named state machine events.
 */
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Mixins;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Components;
using Monosyne.Content;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	[SceneResource( "SlotoCardsVer2/WildCard/sceneSimpleSmallCard.object" )]
	public class WildCardItemView :
		UIControlV3,
		IWildCardItemView
	{
		private readonly ICardsViewFactory _cardsViewFactory;
		private ICardView _currentView;

		/// <summary>
		/// The icon button is subscribed here, so it must already be found by InitializeComponents.
		/// Dispose removes this subscription.
		/// </summary>
		public WildCardItemView( ContainerNode node, IHierarchicContentManager contentManager, ICardsViewFactory cardsViewFactory ) : base( node, contentManager )
		{
			_cardsViewFactory = cardsViewFactory;
			_cardIconBtn.Clicked += OnCardIconClicked;
		}

		public WildCardItemViewData Data { get; private set; }

		/// <summary>
		/// The old card view is removed with ComponentRemoveMode.Dispose, so each call builds a
		/// fresh small card. Data is assigned before UpdateAvailability because that method reads
		/// Data.Exists.
		/// </summary>
		public void SetData( WildCardItemViewData data )
		{
			if ( _currentView != null )
			{
				_currentView.SetActive( false );
				_cardItemHolder.RemoveChild( _currentView.Node, ComponentRemoveMode.Dispose );
			}

			_currentView = _cardsViewFactory.CreateSmallCardView( data.CardViewData.CardType, CardViewVersion.New );
			_cardItemHolder.AddChild( _currentView.Node );
			_currentView.SetActive( true );
			_currentView.SetData( data.CardViewData );
			Data = data;
			UpdateSelection( data );
			UpdateAvailability( _showOnlyMissing );
		}

		public void Select( )
		{
			_selectedIndication.Hidden = false;
		}

		public void Deselect( )
		{
			_selectedIndication.Hidden = true;
		}

		/// <summary>
		/// A card that already exists is shaded and its button is disabled only while
		/// showOnlyMissing is true. With showOnlyMissing false, or no data yet, the item returns to
		/// the default cover and a clickable button. For example, Exists true with showOnlyMissing
		/// true gives shadow and an inactive button.
		/// </summary>
		public void UpdateAvailability( bool showOnlyMissing )
		{
			if ( showOnlyMissing && ( Data != null ) && ( Data.Exists ) )
			{
				this.AlphaCover_Shadow();
				_cardIconBtn.Active = false;
			}
			else
			{
				this.AlphaCover_Default();
				_cardIconBtn.Active = true;
			}

			_showOnlyMissing = showOnlyMissing;
		}

		public void SetActive( bool active )
		{
			Hidden = !active;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				_cardIconBtn.Clicked -= OnCardIconClicked;
			}

			base.Dispose( disposing );
		}

		private void UpdateSelection( WildCardItemViewData data )
		{
			if ( data.Selected )
			{
				Select();
			}
			else
			{
				Deselect();
			}
		}

		private void OnCardIconClicked( ) { CardClicked( this ); }

		/// <summary>
		/// Starting with a no-op handler lets OnCardIconClicked raise the event even when nobody
		/// has subscribed.
		/// </summary>
		public event System.Action<IWildCardItemView> CardClicked = _ => { };

		/// <summary>
		/// Starts true, so the first SetData applies the missing-only filter until
		/// UpdateAvailability is called with false.
		/// </summary>
		private bool _showOnlyMissing = true;
		public void AlphaCover_Default( )
		{
			_alphaCover.PostStateMachineEvent( "default" );
		}
		public void AlphaCover_Shadow( )
		{
			_alphaCover.PostStateMachineEvent( "shadow" );
		}
		public void SelectedIndication_SmallCard( )
		{
			_selectedIndication.PostStateMachineEvent( "smallCard" );
		}
		public void SelectedIndication_PuzzleCard( )
		{
			_selectedIndication.PostStateMachineEvent( "puzzleCard" );
		}
		public void CardIconBtn_NoSoundHover( )
		{
			_cardIconBtn.PostStateMachineEvent( "noSoundHover" );
		}
		public void CardIconBtn_YesSoundHover( )
		{
			_cardIconBtn.PostStateMachineEvent( "yesSoundHover" );
		}
		public void CardIconBtn_Up( )
		{
			_cardIconBtn.PostStateMachineEvent( "up" );
		}

		protected override void InitializeComponents( )
		{
			_alphaCover = _sceneObject.FindById<ControlNode>( "alphaCover" );
			_selectedIndication = _sceneObject.FindById<ControlNode>( "selectedIndication" );
			_cardIconBtn = _sceneObject.FindById<ButtonNode>( "CardIconBtn" );
			// The card holder is searched under the alpha cover, so cover state changes also reach
			// the hosted card.
			_cardItemHolder = _alphaCover.FindById<ColorCorrectionNode>( "CardItemHolder" );
			
			base.InitializeComponents();
		}
		public ControlNode _alphaCover;
		public ControlNode _selectedIndication;
		public ButtonNode _cardIconBtn;
		public ColorCorrectionNode _cardItemHolder;
	}
}
