/*
 * One table row showing a card set: a logo loaded from a URL, a reward text and ten card slots.
 * The constructor creates ten card views, one per scene placeholder, and forwards each card's
 * click through CardClicked. SetData fills the slots in order from the set's items and hides the
 * slots that are left over. ShowOnlyMissingCards and DeselectAll are passed to all ten card views,
 * and Dispose unsubscribes from them.
 */
using System;
using System.Collections.Generic;
using ContentSystem;
using ContentSystem.Resources.Scenes;
using ContentSystem.Scenes;
using FarApi.Clans.Contract;
using FarApi.Common.Contract;
using FarApi.SlotoCards_Ver2.Contracts;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using Monosyne.MVC;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	[SceneResource("SlotoCardsVer2/WildCard/sceneSetItem.object", ScreenConstructor.PortraitOnly, SceneVersion.Ver2)]
	public partial class WildCardSetItemView : ScrollItemNode, IDataView<WildCardSetViewData>
	{
		/// <summary>
		/// A web image placed under the logo container; SetData points it at each set's icon URL.
		/// </summary>
		private readonly WebImageNode _logoImageNode;
		private readonly List<WildCardItemView> _cardViews;

		public WildCardSetItemView(AbstractNode node, IHierarchicContentManager contentManager,
			IUIFactory uiFactory, WebImageLoader webImageLoader) : base(node, contentManager)
		{
			_logoImageNode = new WebImageNode(_setLogoContainer.Game, webImageLoader, true);
			_setLogoContainer.AddChild(_logoImageNode);

			// Ten fixed places, so a row can show at most ten cards.
			var placesForCardViews = new[]
			{
				_cardPlace1, _cardPlace2, _cardPlace3, _cardPlace4, _cardPlace5,
				_cardPlace6, _cardPlace7, _cardPlace8, _cardPlace9, _cardPlace10
			};

			_cardViews = new List<WildCardItemView>();

			foreach (var place in placesForCardViews)
			{
				var card = uiFactory.CreateAndInitialize<WildCardItemView>();
				place.AddChild(card);
				_cardViews.Add(card);
				card.CardClicked += OnCardClicked;
			}
		}

		public event Action<IWildCardItemView> CardClicked = _ => { };

		/// <summary>
		/// Each call replaces the logo URL, the reward text and every slot, so this row keeps none
		/// of these from a set bound to it earlier.
		/// </summary>
		public void SetData(WildCardSetViewData data, int tag)
		{
			_logoImageNode.Url = data.SetIconUrl;

			_coinsReward.ChangeText(data.SetReward);

			InitCards(data);
		}

		public void ShowOnlyMissingCards(bool showOnlyMissing)
		{
			// Each card view works out its own availability from the flag.
			_cardViews.Each(c => c.UpdateAvailability(showOnlyMissing));
		}

		private void InitCards(WildCardSetViewData data)
		{
			// Example: with 7 items, slots 0 to 6 are filled and slots 7 to 9 are deactivated.
			// With 12 items, all ten slots are filled and the last two items are not shown.
			for (var i = 0; i < _cardViews.Count; i++)
			{
				var view = _cardViews[i];
				if (i < data.ItemsData.Count)
				{
					view.SetActive(true);
					var itemData = data.ItemsData[i];
					view.SetData(itemData);
				}
				else
				{
					view.SetActive(false);
				}
			}
		}

		private void OnCardClicked(IWildCardItemView item)
		{
			CardClicked(item);
		}

		public override void Dispose()
		{
			// Unsubscribes before clearing the list, so disposed card views no longer call into
			// this row.
			_cardViews.Each(c =>
				c.CardClicked -= OnCardClicked);
			_cardViews.Clear();

			base.Dispose();
		}

		public void DeselectAll()
		{
			_cardViews.Each(view => view.Deselect());
		}
	}

	public partial class WildCardSetItemView
	{
		public ControlNode _cardPlace1;
		public ControlNode _cardPlace2;
		public ControlNode _cardPlace3;
		public ControlNode _cardPlace4;
		public ControlNode _cardPlace5;
		public ControlNode _cardPlace6;
		public ControlNode _cardPlace7;
		public ControlNode _cardPlace8;
		public ControlNode _cardPlace9;
		public ControlNode _cardPlace10;
		public ControlNode _coinsReward;
		public ControlNode _setLogoContainer;
		public MultilineBitmapTextNode _num;

		/// <summary>
		/// num is looked up under coinsReward, so coinsReward must be found first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_cardPlace1 = _sceneObject.FindById<ControlNode>("cardPlace1");
			_cardPlace2 = _sceneObject.FindById<ControlNode>("cardPlace2");
			_cardPlace3 = _sceneObject.FindById<ControlNode>("cardPlace3");
			_cardPlace4 = _sceneObject.FindById<ControlNode>("cardPlace4");
			_cardPlace5 = _sceneObject.FindById<ControlNode>("cardPlace5");
			_cardPlace6 = _sceneObject.FindById<ControlNode>("cardPlace6");
			_cardPlace7 = _sceneObject.FindById<ControlNode>("cardPlace7");
			_cardPlace8 = _sceneObject.FindById<ControlNode>("cardPlace8");
			_cardPlace9 = _sceneObject.FindById<ControlNode>("cardPlace9");
			_cardPlace10 = _sceneObject.FindById<ControlNode>("cardPlace10");
			_coinsReward = _sceneObject.FindById<ControlNode>("coinsReward");
			_setLogoContainer = _sceneObject.FindById<ControlNode>("setLogoContainer");
			_num = _coinsReward.FindById<MultilineBitmapTextNode>("num");

			base.InitializeComponents();
		}
	}
}
