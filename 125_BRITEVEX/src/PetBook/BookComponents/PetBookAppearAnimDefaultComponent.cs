/*
 * Plays the default appear animation on PetBook popups the factory creates. The newest created
 * popup is remembered, and when it signals ready to show, the "transition" state-machine event is
 * posted to its "game" node. When that finishes, the popup is told to proceed.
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
	public class PetBookAppearAnimDefaultComponent : BookComponentBase<PetBookAppearAnimDefaultConfig>, IOptionalBookComponent
	{
		private PetBookPopup _petBookPopup;
		private readonly IPetBookPopupFactory _petBookPopupFactory;

		public PetBookAppearAnimDefaultComponent(IPetBookPopupFactory petBookPopupFactory)
		{
			_petBookPopupFactory = petBookPopupFactory;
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
			// The returned task is not awaited, so the handler returns at once while the animation
			// carries on.
			ShowAppearAnimationsAsync();
		}

		private async Task ShowAppearAnimationsAsync()
		{
			await _petBookPopup.Scene.BfSearch<ControlNode>("game").PostStateMachineEventAsync("transition");
			
			// If the component was disposed while the animation ran, the popup is not told to
			// proceed.
			if (!this.IsAlive()) return;
				
			_petBookPopup.ProceedAfterAppearAnimations();
		}
	}
}
