/*
 * Works like the default appear component, but opens the popup on the page that the pages
 * controller marks as current. The popup's page index is set, a page-specific show event is posted
 * to the "pages" node, and then the "game" node plays "transition" before the popup is told to
 * proceed.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.View;

namespace BRITEVEX.PetBook.BookComponents
{
	public class PetBookAppearAnimLastPageComponent : BookComponentBase<PetBookAppearAnimLastPageConfig>, IOptionalBookComponent
	{
		private PetBookPopup _petBookPopup;
		private readonly IPetBookPopupFactory _petBookPopupFactory;
		private readonly IPagesController _pagesController;

		public PetBookAppearAnimLastPageComponent(IPetBookPopupFactory petBookPopupFactory, IPagesController pagesController)
		{
			_petBookPopupFactory = petBookPopupFactory;
			_pagesController = pagesController;
		}

		protected override void OnInitialize()
		{
			_petBookPopupFactory.OnPetBookPopupCreated += OnPetBookPopupCreated;
		}

		protected override void OnDispose()
		{
			_petBookPopupFactory.OnPetBookPopupCreated -= OnPetBookPopupCreated;
			if (_petBookPopup != null)
			{
				_petBookPopup.OnReadyToShow -= OnPetBookPopupReadyToShow;
			}
		}

		private void OnPetBookPopupCreated(PetBookPopup petBookPopup)
		{
			_petBookPopup = petBookPopup;
			_petBookPopup.OnReadyToShow += OnPetBookPopupReadyToShow;
		}

		private void OnPetBookPopupReadyToShow()
		{
			ShowAppearAnimationsAsync();
		}

		private async Task ShowAppearAnimationsAsync()
		{
			var gameNode = _petBookPopup.Scene.BfSearch<ControlNode>("game");
			var pages = _petBookPopup.Scene.BfSearch<ControlNode>("pages");
			var pageIndex = _pagesController.CurrentPageIndex;
			_petBookPopup.SetPageIndex(pageIndex);
			// Example: a CurrentPageIndex of 2 posts "page_2_show". That event is posted without
			// waiting, so it runs alongside the awaited transition.
			var showEvent = $"page_{pageIndex}_show";
			pages.PostStateMachineEvent(showEvent);
			await gameNode.PostStateMachineEventAsync("transition");

			// If the component was disposed during the transition, the popup is not told to
			// proceed.
			if (!this.IsAlive()) return;

			_petBookPopup.ProceedAfterAppearAnimations();
		}
	}
}
