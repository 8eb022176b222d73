/*
 * Shows one collectible card inside a bingo cell. SetData keeps the CardViewModel and pushes the
 * card's name, frame colour, rareness stars, background variant and ace marker into the scene by
 * posting state-machine events to named child nodes. It then points a web image node at the small
 * image URL. InitializeComponents looks up the child nodes by id, the constructor adds a
 * WebImageNode under the icon container, and OnDeinitialize removes and disposes it. The public
 * scene methods each post one fixed event, using the same strings as the private setters.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3;
using SF.Common.Network;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.Shared.Collectibles;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
	[SceneResource("SlotoCardsBingo/MainGame/sceneSmallCardBingo(root).object", version: SceneVersion.First, constructor: ScreenConstructor.SpriteFactory)]
	public class BingoCardView : UIControlV3, IDataView<CardViewModel>
	{
		#region UI Components
		public ControlNode _cardContainer;
		public ControlNode _blueRays;
		public ControlNode _background;
		public ControlNode _starsContainer;
		public ControlNode _colorFrame;
		public BitmapTextNode _nameCard;
		public ControlNode _iconContainer;
		public ControlNode _aceIndication;

		public SpriteNode _oneStar;
		public ContainerNode _twoStars;
		public ContainerNode _threeStars;
		public ContainerNode _fourStars;
		public ContainerNode  _fiveStars;
		#endregion

		#region Fields
		/// <summary>
		/// Turns the card's image reference into the small-image URL set in SetData.
		/// </summary>
		private readonly SlotoCardsUrlResolver _slotoCardsUrlResolver;
		/// <summary>
		/// Created once in the constructor and reused by every SetData call; only its Url and
		/// Visible change.
		/// </summary>
		private readonly WebImageNode _webImageSceneObject;
		#endregion

		#region Constructors
		public BingoCardView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, SlotoCardsUrlResolver slotoCardsUrlResolver)
			: base(rootNode: rootNode, contentManager: contentManager)
		{
			_slotoCardsUrlResolver = slotoCardsUrlResolver;

			// The size is taken from the scene root here and read again from BoundingRect in
			// OnInitialize, which overwrites this value.
			ItemSize = rootNode.BoundingRect.Size();
			Views = rootNode.ExtractChildren();

			// _iconContainer is assigned only in InitializeComponents, so that lookup must already
			// have run when this line executes.
			_webImageSceneObject = new WebImageNode(_iconContainer.Game, webImageLoader, true);
			_iconContainer.AddChild(_webImageSceneObject);
		}
		#endregion

		#region Overridable Methods
		protected override void OnInitialize()
		{
			base.OnInitialize();
			ItemSize = BoundingRect.Size();
		}

		protected override void OnDeinitialize()
		{
			_iconContainer.RemoveChild(_webImageSceneObject, ComponentRemoveMode.Dispose);			//без этого коллекция не закорывается правильно
			base.OnDeinitialize();
		}
		#endregion

		#region Properties
		public IReadOnlyList<GameComponent> Views
		{
			get;
		}

		public Size ItemSize
		{
			get;
			protected set;
		}

		public CardViewModel CardViewModel
		{
			get;
			protected set;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The view model is stored before anything is rendered; the image URL is set last and the
		/// image node is then made visible.
		/// </summary>
		public void SetData(CardViewModel cardViewModel, int tag)
		{
			var card = cardViewModel.Model;
			CardViewModel = cardViewModel;

			SetNameCard(card);
			UpdateBackgroundColor(card);
			SetAvailableCard(card);
			SetAceIndication(card.IsAceCard);

			_webImageSceneObject.Url = _slotoCardsUrlResolver.GetSmallAvailableImageUrl(card.ImageUrl);
			_webImageSceneObject.Visible = true;
		}
		#endregion

		#region Private methods
		//Приватные методы
		private void SetNameCard(CardModel cardModel)
		{
			_nameCard.TextLineRenderer.Text = cardModel.Name;
		}

		private void SetStarState(CardModel cardModel)
		{
			// Rareness 1 to 5 maps to StarStates index 0 to 4, so Rareness 3 posts "threeStars". A
			// value of 0, a negative value or one above 5 posts nothing, and the container keeps
			// its previous star state.
			if (cardModel.Rareness >= 1 && cardModel.Rareness - 1 < StarStates.Length)
			{
				_starsContainer.PostStateMachineEvent(StarStates[cardModel.Rareness - 1]);
			}
		}

		private void SetFrameColor(CardModel cardModel)
		{
			_colorFrame.TransformModel.Color = cardModel.FrameColor;
		}

		private void UpdateBackgroundColor(CardModel cardModel)
		{
			// Ace wins over gold: a card flagged both ways gets the ace background, and the gold
			// flag alone maps to the untradable background.
			if (cardModel.IsAceCard)
			{
				_background.PostStateMachineEvent("ShowAceBackground");
			}
			else if (cardModel.IsGoldCard)
			{
				_background.PostStateMachineEvent("ShowUntradableBackground");
			}
			else
			{
				_background.PostStateMachineEvent("ShowBackground");
			}
		}

		/// <summary>
		/// Resets the blue rays to Default on every call, so a ray state set through
		/// BlueRays_ShowAce or BlueRays_ShowJundleBg does not survive a new SetData.
		/// </summary>
		private void SetAvailableCard(CardModel cardModel)
		{
			SetFrameColor(cardModel);
			SetStarState(cardModel);
			_blueRays.PostStateMachineEvent("Default");
		}

		private void SetAceIndication(bool show)
		{
			if (show)
			{
				AceIndication_On();
			}
			else
			{
				AceIndication_Off();
			}
		}
		#endregion

		#region Scene Methods
		//-----------------------[a-Z] бегунок SceneMethods---------------//
		public void BlueRays_Default()
		{
			_blueRays.PostStateMachineEvent("Default");
		}
		public void BlueRays_ShowAce()
		{
			_blueRays.PostStateMachineEvent("ShowAce");
		}
		public void BlueRays_ShowJundleBg()
		{
			_blueRays.PostStateMachineEvent("ShowJundleBg");
		}

		//------------------------background--------------
		public void Background_ShowBackground()
		{
			_background.PostStateMachineEvent("ShowBackground");
		}
		public void Background_ShowUntradableBackground()
		{
			_background.PostStateMachineEvent("ShowUntradableBackground");
		}
		public void Background_ShowAceBackground()
		{
			_background.PostStateMachineEvent("ShowAceBackground");
		}

		//-------------------StarsContainers--------------------------
		public void StarsContainer_OneStar()
		{
			_starsContainer.PostStateMachineEvent("oneStar");
		}

		public void StarsContainer_TwoStars()
		{
			_starsContainer.PostStateMachineEvent("twoStars");
		}

		public void StarsContainer_ThreeStars()
		{
			_starsContainer.PostStateMachineEvent("threeStars");
		}

		public void StarsContainer_FourStars()
		{
			_starsContainer.PostStateMachineEvent("fourStars");
		}

		public void StarsContainer_FiveStars()
		{
			_starsContainer.PostStateMachineEvent("fiveStars");
		}

		//---------------AceIndication-------------------
		public void AceIndication_Off()
		{
			_aceIndication.PostStateMachineEvent("off");
		}

		public void AceIndication_On()
		{
			_aceIndication.PostStateMachineEvent("on");
		}
		#endregion

		/// <summary>
		/// Lookups are nested: every node except the card container is searched inside
		/// _cardContainer or _starsContainer, so those two must be found first; the base call runs
		/// after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_cardContainer = _sceneObject.FindById<ControlNode>("cardContainer");
			_blueRays = _cardContainer.FindById<ControlNode>("BlueRays");
			_background = _cardContainer.FindById<ControlNode>("background");
			_starsContainer = _cardContainer.FindById<ControlNode>("starsContainer");
			_colorFrame = _cardContainer.FindById<ControlNode>("ColorFrame");
			_nameCard = _cardContainer.FindById<BitmapTextNode>("NameCard");
			_iconContainer = _cardContainer.FindById<ControlNode>("IconContainer");
			_aceIndication = _cardContainer.FindById<ControlNode>("aceIndication");

			_oneStar = _starsContainer.FindById<SpriteNode>("OneStar");
			_twoStars = _starsContainer.FindById<ContainerNode>("TwoStars");
			_threeStars = _starsContainer.FindById<ContainerNode>("ThreeStars");
			_fourStars = _starsContainer.FindById<ContainerNode>("FourStars");
			_fiveStars = _starsContainer.FindById<ContainerNode>("FiveStars");

			base.InitializeComponents();
		}

		/// <summary>
		/// The index order must match Rareness - 1 in SetStarState, and the strings are the same
		/// starsContainer events posted by the StarsContainer_ methods.
		/// </summary>
		private static readonly string[] StarStates = { "oneStar", "twoStars", "threeStars", "fourStars", "fiveStars" };
	}
}
