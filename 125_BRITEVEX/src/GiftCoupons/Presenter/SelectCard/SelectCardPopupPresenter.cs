/*
 * Drives a popup where the player picks up to five tradable cards while browsing one album at a
 * time. SetTradableInfo builds a selection model for every card in every album, subscribes to
 * each, and shows the first album. The album buttons then wrap through the albums and swap the
 * scroll's data. A selection change toggles the card in an ordered list that drives the five
 * selected slots, the send button and whether more cards can be picked. Send closes the view with
 * the picked models in the order they were picked.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.GiftCoupons.View.SelectCard.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoCardsV2.API.Tradable;


namespace BRITEVEX.GiftCoupons.Presenter.SelectCard
{
	public partial class SelectCardPopupPresenter : PresenterBase<IGiftCouponSelectCardPopup>
	{
		/// <summary>
		/// Columns per row when the current album's cards are wrapped into the scroll's list model.
		/// </summary>
		private const int CardsInRow = 4;
		private readonly IUIFactory _uiFactory;
		private CardSelectionViewModel[] _allCardsModels;
		private TradableAlbumInfo[] _tradableAlbumInfos;
		private TableNode _scroll;
		private int _currentAlbumIndex;
		private int _maxAlbumIndex;

		/// <summary>
		/// Order matters: entry i is the card shown in selected slot i.
		/// </summary>
		private readonly List<CardSelectionViewModel> _selectedModels = new List<CardSelectionViewModel>(5);

		public SelectCardPopupPresenter(PresenterParameters parameters, IUIFactory uiFactory) : base(parameters)
		{
			_uiFactory = uiFactory;
			View.SendClicked += OnSendClicked;
			View.SelectedCardClicked += OnSelectedCardClicked;
		}

		private void OnSendClicked()
		{
			View.CloseWithCards(_selectedModels.ToArray());
		}

		private void OnNextAlbumClicked()
		{
			_currentAlbumIndex = NextAlbumIndex;
			SetCardModels(CurrentAlbumCardModels);
		}

		private void OnPreviousAlbumClicked()
		{
			_currentAlbumIndex = PrevAlbumIndex;
			SetCardModels(CurrentAlbumCardModels);
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();
			// _allCardsModels is only assigned in SetTradableInfo, so disposal relies on that call
			// having run.
			foreach (var cardSelectionViewModel in _allCardsModels)
			{
				cardSelectionViewModel.SelectedChanged -= OnCardSelectionChanged;
			}
		}

		public void SetTradableInfo(TradableAlbumInfo[] albums)
		{
			// The highest album Id comes first, so index 0 is the album shown initially.
			_tradableAlbumInfos = albums.OrderByDescending(album => album.Id).ToArray();
			_maxAlbumIndex = albums.Length - 1;

			_allCardsModels = _tradableAlbumInfos
				.SelectMany(album => BuildViewModel(album.Cards, album.Id))
				.ToArray();

			foreach (var cardSelectionViewModel in _allCardsModels)
			{
				cardSelectionViewModel.SelectedChanged += OnCardSelectionChanged;
			}

			// With a single album the navigation handlers are never attached, so the index stays
			// 0.
			if (_tradableAlbumInfos.Length == 1)
			{
				View.HideNavigationButtons();
			}
			else
			{
				View.NextAlbumClicked += OnNextAlbumClicked;
				View.PreviousAlbumClicked += OnPreviousAlbumClicked;
			}

			SetCardModels(CurrentAlbumCardModels);
		}

		private void SetCardModels(CardSelectionViewModel[] cardModels)
		{
			// The first call builds the scroll; later calls only replace its data model.
			if (_scroll == null)
			{
				CreateCardsScroll(cardModels);
			}

			UpdateScrollDataModel(cardModels);
			View.SetAlbumName(CurrentAlbumInfo.Name);
			UpdateSendButton();
			// Returns to the top so that a newly shown album starts at its first row.
			_scroll.ScrollToPositionAsync(Monosyne.Vector2D.Zero, 100);
		}

		private void UpdateScrollDataModel(CardSelectionViewModel[] cardModels)
		{
			_scroll.DataModel = new WrappedListModel<CardSelectionViewModel>(cardModels, CardsInRow);
		}

		private void OnSelectedCardClicked(int selectedId)
		{
			// selectedId is a slot index into the selected list; an index with no card behind it
			// is ignored.
			if (selectedId < _selectedModels.Count)
			{
				_selectedModels[selectedId].IsSelected = false;
			}
		}

		private void OnCardSelectionChanged(CardSelectionViewModel viewModel)
		{
			// Runs before the list toggle and counts IsSelected across all albums. Once five cards
			// are selected, every model, selected ones included, gets IsCanSelect false; below
			// five, all get true.
			UpdateSelectedMax();

			// Whether the card is added or removed depends on list membership, not on its
			// IsSelected value.
			if (_selectedModels.Contains(viewModel))
			{
				_selectedModels.Remove(viewModel);
			}
			else
			{
				_selectedModels.Add(viewModel);
			}

			UpdateSendButton();
			UpdateSelectedCardViews();
		}

		private void UpdateSendButton()
		{
			View.SetSendButton(_selectedModels.Any());
		}

		private void UpdateSelectedMax()
		{
			if (_allCardsModels.Count(m => m.IsSelected) >= 5)
			{
				_allCardsModels.Each(m => m.IsCanSelect = false);
			}
			else
			{
				_allCardsModels.Each(m => m.IsCanSelect = true);
			}
		}

		private void UpdateSelectedCardViews()
		{
			for (var i = 0; i < 5; i++)
			{
				if (i < _selectedModels.Count)
				{
					View.ShowSelectedCard(i, _selectedModels[i].Id);
				}
				else
				{
					View.HideSelectedCard(i);
				}
			}
		}

		protected CardSelectionViewModel[] BuildViewModel(
			TradableCardInfo[] cardInfos, int albumId)
		{
			return cardInfos.Select(ci => new CardSelectionViewModel
			{
				DuplicatesCount = ci.Count - 1,
				Id = ci.Id,
				AlbumId = albumId
			}).ToArray();
		}

		/// <summary>
		/// Both directions wrap: with three albums, next from index 2 goes to 0 and previous from 0
		/// goes to 2.
		/// </summary>
		private int NextAlbumIndex => _currentAlbumIndex != _maxAlbumIndex ? _currentAlbumIndex + 1 : 0;
		private int PrevAlbumIndex => _currentAlbumIndex != 0 ? _currentAlbumIndex - 1 : _maxAlbumIndex;

		private TradableAlbumInfo CurrentAlbumInfo => _tradableAlbumInfos[_currentAlbumIndex];

		private CardSelectionViewModel[] CurrentAlbumCardModels =>
			_allCardsModels.Where(card => card.AlbumId == CurrentAlbumInfo.Id).ToArray();
	}
}
