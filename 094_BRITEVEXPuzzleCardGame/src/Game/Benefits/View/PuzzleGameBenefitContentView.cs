/*
 * Displays one reward's artwork by driving state machines on nodes looked up from its scene.
 * SetData first removes any web image left by an earlier call. It then turns the reward type into
 * an event name for the benefits container through a fixed table, and finally loads a remote image
 * into the extra-picks placeholder when a URL is given. The public one-line methods post fixed
 * event names straight to the benefits, tier or gift containers, so callers can select states the
 * table does not cover. The node fields are filled in InitializeComponents, so every method here
 * depends on that lookup having run.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
	[SceneResource("MiniGame/Slotocity/Benefits/Container/sceneBenefitContainer.object", ScreenConstructor.UpperLevel, SceneVersion.V3)]
	[MultiSceneResource(SceneVersion.V3, "MiniGame/Slotocity/Benefits/Container/sceneBenefitContainer.object")]
	public class PuzzleGameBenefitContentView : UIControlV3
	{
		/// <summary>
		/// Maps each supported reward type to the state name the benefits container expects; the
		/// strings must match the scene's state names exactly, including lower-case ones such as
		/// "hiddenObject" and "goldenCard".
		/// </summary>
		private readonly Dictionary<PuzzleGameRewardType, string> _benefitsMap;
		private readonly WebImageLoader _imageLoader;
		/// <summary>
		/// The single web image currently parented to the extra-picks placeholder, or null; Cleanup
		/// relies on this reference to detach it before another is added.
		/// </summary>
		private WebImageNode _imageNode;


		public PuzzleGameBenefitContentView( ContainerNode rootNode, IHierarchicContentManager contentManager,  WebImageLoader imageLoader ) : base( rootNode, contentManager )
		{
			_imageLoader = imageLoader;
			_benefitsMap = new Dictionary<PuzzleGameRewardType, string>
			{
				{ PuzzleGameRewardType.BingoPackage, "BingoPackage" },
				{ PuzzleGameRewardType.Gems, "Gem" },
				{ PuzzleGameRewardType.Puzzle, "SlotoCardsPuzzle" },
				{ PuzzleGameRewardType.CardPackage, "SlotoCards" },
				{ PuzzleGameRewardType.BlastExtraPicks, "ExtraPicks" },
				{ PuzzleGameRewardType.HiddenObjectsHints, "hiddenObject" },
				{ PuzzleGameRewardType.SlDiceRolls, "SnakesDiceRoll" },
				{ PuzzleGameRewardType.ShinyCard, "shinyCollection" },
				{ PuzzleGameRewardType.GoldenTicket, "doorsTickets" },
				{ PuzzleGameRewardType.GoldenCard, "goldenCard" }
			};
		}

		public void SetData( PuzzleGameBenefitViewData data )
		{
			Cleanup();

			// A type absent from the table posts no event, so the container keeps whatever state
			// an earlier call left; for example Gems posts "Gem", the same event
			// BenefitsContainer_Gem sends.
			if ( _benefitsMap.TryGetValue( data.Type, out var image ) )
			{
				_benefitsContainer.PostStateMachineEvent( image );
			}

			// A null or empty URL skips loading, leaving the placeholder empty because Cleanup has
			// already removed the previous image.
			if ( !string.IsNullOrEmpty( data.RewardUrl ) )
			{
				SetImage( data.RewardUrl );
			}
		}

		/// <summary>
		/// Creates a fresh image node on every call and records it in _imageNode, which is what
		/// lets the next Cleanup detach it.
		/// </summary>
		private void SetImage( string rewardImageUrl )
		{
			_imageNode = new WebImageNode( Game, _imageLoader, true );
			_placeExtraPicksContainer.AddChild( _imageNode );
			_imageNode.Url = rewardImageUrl;
		}

		/// <summary>
		/// Detaches and forgets the tracked image node; with nothing tracked it does nothing, so
		/// repeated calls are harmless.
		/// </summary>
		private void Cleanup()
		{
			if ( _imageNode != null )
			{
				_placeExtraPicksContainer.RemoveChild( _imageNode );
				_imageNode = null;
			}
		}

		/// <summary>
		/// Each of these methods posts one fixed event name to the benefits container; some, such
		/// as BenefitsContainer_TrsPoints or BenefitsContainer_CollectAll, have no entry in
		/// _benefitsMap and are reached only by calling the method.
		/// </summary>
		public void BenefitsContainer_SlotoCards()
		{
			_benefitsContainer.PostStateMachineEvent( "SlotoCards" );
		}

		public void BenefitsContainer_SlotoCardsPuzzle()
		{
			_benefitsContainer.PostStateMachineEvent( "SlotoCardsPuzzle" );
		}

		public void BenefitsContainer_BingoPackage()
		{
			_benefitsContainer.PostStateMachineEvent( "BingoPackage" );
		}

		public void BenefitsContainer_Gem()
		{
			_benefitsContainer.PostStateMachineEvent( "Gem" );
		}

		public void BenefitsContainer_SlotoTales()
		{
			_benefitsContainer.PostStateMachineEvent( "SlotoTales" );
		}

		public void BenefitsContainer_ExtraPicks()
		{
			_benefitsContainer.PostStateMachineEvent( "ExtraPicks" );
		}

		public void BenefitsContainer_HiddenObject()
		{
			_benefitsContainer.PostStateMachineEvent( "hiddenObject" );
		}

		public void BenefitsContainer_SnakesDiceRoll()
		{
			_benefitsContainer.PostStateMachineEvent( "SnakesDiceRoll" );
		}

		public void BenefitsContainer_RaffleTickets()
		{
			_benefitsContainer.PostStateMachineEvent( "RaffleTickets" );
		}

		public void BenefitsContainer_RaffleTicketsGold()
		{
			_benefitsContainer.PostStateMachineEvent( "RaffleTicketsGold" );
		}

		public void BenefitsContainer_TrsPoints()
		{
			_benefitsContainer.PostStateMachineEvent( "TrsPoints" );
		}

		public void BenefitsContainer_SlotoClubPoints()
		{
			_benefitsContainer.PostStateMachineEvent( "SlotoClubPoints" );
		}

		public void BenefitsContainer_GiftCards()
		{
			_benefitsContainer.PostStateMachineEvent( "GiftCards" );
		}

		public void BenefitsContainer_TwoHrPower()
		{
			_benefitsContainer.PostStateMachineEvent( "TwoHrPower" );
		}

		public void BenefitsContainer_CollectAll()
		{
			_benefitsContainer.PostStateMachineEvent( "CollectAll" );
		}

		public void BenefitsContainer_ContainerIcons()
		{
			_benefitsContainer.PostStateMachineEvent( "ContainerIcons" );
		}

		public void BenefitsContainer_StampIt()
		{
			_benefitsContainer.PostStateMachineEvent( "StampIt" );
		}

		public void BenefitsContainer_HeroPack()
		{
			_benefitsContainer.PostStateMachineEvent( "HeroPack" );
		}

		public void BenefitsContainer_BakeryBasket()
		{
			_benefitsContainer.PostStateMachineEvent( "BakeryBasket" );
		}

		public void BenefitsContainer_Leprechaun()
		{
			_benefitsContainer.PostStateMachineEvent( "leprechaun" );
		}

		public void BenefitsContainer_DoorsTickets()
		{
			_benefitsContainer.PostStateMachineEvent( "doorsTickets" );
		}
		
		public void BenefitsContainer_ShinyCollection()
		{
			_benefitsContainer.PostStateMachineEvent( "shinyCollection" );
		}
		
		public void BenefitsContainer_GoldenCard()
		{
			_benefitsContainer.PostStateMachineEvent("goldenCard");
		}

		/// <summary>
		/// Tier events go to the nested tier container rather than the benefits container; the two
		/// highest tier names contain a space, which the scene's state names must match.
		/// </summary>
		public void TrsContainer_Fallback()
		{
			_trsContainer.PostStateMachineEvent( "Fallback" );
		}

		public void TrsContainer_Bronze()
		{
			_trsContainer.PostStateMachineEvent( "Bronze" );
		}

		public void TrsContainer_Silver()
		{
			_trsContainer.PostStateMachineEvent( "Silver" );
		}

		public void TrsContainer_Gold()
		{
			_trsContainer.PostStateMachineEvent( "Gold" );
		}

		public void TrsContainer_Platinum()
		{
			_trsContainer.PostStateMachineEvent( "Platinum" );
		}

		public void TrsContainer_Diamond()
		{
			_trsContainer.PostStateMachineEvent( "Diamond" );
		}

		public void TrsContainer_RoyalDiamond()
		{
			_trsContainer.PostStateMachineEvent( "Royal Diamond" );
		}

		public void TrsContainer_BlackDiamond()
		{
			_trsContainer.PostStateMachineEvent( "Black Diamond" );
		}

		/// <summary>
		/// These select which card face the nested gift container shows, numbered one to six plus
		/// one extra variant.
		/// </summary>
		public void GiftContainer_ShowCard1()
		{
			_giftContainer.PostStateMachineEvent( "ShowCard1" );
		}

		public void GiftContainer_ShowCard2()
		{
			_giftContainer.PostStateMachineEvent( "ShowCard2" );
		}

		public void GiftContainer_ShowCard3()
		{
			_giftContainer.PostStateMachineEvent( "ShowCard3" );
		}

		public void GiftContainer_ShowCard4()
		{
			_giftContainer.PostStateMachineEvent( "ShowCard4" );
		}

		public void GiftContainer_ShowCard5()
		{
			_giftContainer.PostStateMachineEvent( "ShowCard5" );
		}

		public void GiftContainer_ShowCard6()
		{
			_giftContainer.PostStateMachineEvent( "ShowCard6" );
		}

		public void GiftContainer_ShowCardMGAP()
		{
			_giftContainer.PostStateMachineEvent( "ShowCardMGAP" );
		}


		public ControlNode _benefitsContainer;
		public ContainerNode _placeExtraPicksContainer;
		public ControlNode _trsContainer;
		public ControlNode _giftContainer;
		public ContainerNode _placeIconsContainer;

		protected override void InitializeComponents()
		{
			// The other four nodes are searched for beneath BenefitsContainer, so it must be
			// resolved first.
			_benefitsContainer = _sceneObject.FindById< ControlNode >("BenefitsContainer");
			_placeExtraPicksContainer = _benefitsContainer.FindById< ContainerNode >("placeExtraPicksContainer");
			_trsContainer = _benefitsContainer.FindById< ControlNode >("trsContainer");
			_giftContainer = _benefitsContainer.FindById< ControlNode >("giftContainer");
			_placeIconsContainer = _benefitsContainer.FindById< ContainerNode >("placeIconsContainer");
			base.InitializeComponents();
		}
	}
}
