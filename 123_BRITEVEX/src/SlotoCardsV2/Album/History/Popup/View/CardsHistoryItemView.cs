/*
 * Renders one row of the card history list, where the scene object supplies text nodes and a card
 * icon container and SetData fills them from a CardHistoryItemViewData. Each SetData call swaps in
 * a new small card view made by the card view factory for the row's card type and view version. It
 * then writes the name, source and date strings and shows the marker node only for Reward cards.
 * InitializeComponents must resolve the scene nodes before SetData runs, since SetData uses them
 * without null checks.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View
{
	using Monosyne.Components;
	using Monosyne.Content;
	using Monosyne.MVC;
	using Monosyne.Renderers;
	using Monosyne.Scene.V3;

	using SF.Common.UI;
	using SF.Common.UI.ModelView;
	using SF.Common.UI.ModelView.V3;

	using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
	using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
	using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;

	[SceneResource(
		"SlotoCardsVer2/AlbumMenu/History/ItemHistory.object",
		ScreenConstructor.FourToThree)]
	public class CardsHistoryItemView : ScrollItemNode, IDataView<CardHistoryItemViewData>
	{
#pragma warning disable
		public BitmapTextNode _dataReceivedTxtTxt;
		public BitmapTextNode _typeReceivedTxt;
		public BitmapTextNode _cardNameTxt;
		public ControlNode _cardIconContainer;
		public ControlNode _aceIndication;
#pragma warning restore

		private readonly ICardsViewFactory _cardsViewFactory;

		private ICardView _cardView;

		public CardsHistoryItemView(
			ContainerNode node,
			IHierarchicContentManager contentManager,
			ICardsViewFactory cardsViewFactory)
			: base(node, contentManager)
		{
			this._cardsViewFactory = cardsViewFactory;
		}

		/// <summary>
		/// Disposes every child of the icon container, including the current card view, before the
		/// base node is disposed; the null-conditional skips this when the container field is null.
		/// </summary>
		public override void Dispose()
		{
			this._cardIconContainer?.RemoveAllChildren(ComponentRemoveMode.Dispose);
			base.Dispose();
		}

		public void SetData(CardHistoryItemViewData data, int tag)
		{
			// Rows are reused while scrolling, so the previous card view is detached and
			// disposed.
			if (this._cardView != null)
			{
				this._cardView.SetActive(false);
				this._cardIconContainer.RemoveChild(this._cardView.Node, ComponentRemoveMode.Dispose);
			}

			// The factory picks the concrete small-card view from card type and view version, and
			// a new view is made on every call, even when the card is the same.
			this._cardView = this._cardsViewFactory.CreateSmallCardView(data.CardViewData.CardType, data.CardViewData.ViewVersion);

			this._cardIconContainer.AddChild(this._cardView.Node);

			this._cardView.SetData(data.CardViewData);

			this.SetCardName(data.CardViewData.Name);
			this.SetSource(data.Source);
			this.SetReceiveDate(data.ReceivedDate);

			// The marker is visible only for Reward cards and hidden for every other type, so a
			// reused row never keeps a marker from its previous card.
			this._aceIndication.Hidden = data.CardViewData.CardType != BRITEVEX.SlotoCardsV2.Common.Model.Config.SlotoCardType.Reward;
		}

		private void SetCardName(string cardName)
		{
			this._cardNameTxt.TextLineRenderer.Text = cardName;
		}

		private void SetReceiveDate(string receiveDate)
		{
			this._dataReceivedTxtTxt.TextLineRenderer.Text = receiveDate;
		}

		private void SetSource(string source)
		{
			this._typeReceivedTxt.TextLineRenderer.Text = source;
		}

		/// <summary>
		/// Each scene node is looked up by id before the base initialization runs; the ids must
		/// match the ItemHistory scene object.
		/// </summary>
		protected override void InitializeComponents()
		{
			this._dataReceivedTxtTxt = this._sceneObject.FindById<BitmapTextNode>("DataReceivedTxtTxt");
			this._typeReceivedTxt = this._sceneObject.FindById<BitmapTextNode>("TypeReceivedTxt");
			this._cardNameTxt = this._sceneObject.FindById<BitmapTextNode>("CardNameTxt");
			this._cardIconContainer = this._sceneObject.FindById<ControlNode>("CardIconContainer");
			this._aceIndication = this._sceneObject.FindById<ControlNode>("aceIndication");
			base.InitializeComponents();
		}
	}
}
