/*
 * Adds button handling to free-spins popups. Subclasses supply their buttons and the click
 * reaction. Buttons are subscribed during component initialization, and all of them are
 * unsubscribed on the first click of any one, so the reaction runs only once.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using System.Collections.Generic;
	using Monosyne.Scene.V3.Widgets;
	using Monosyne.Content;
	using Monosyne.Scene.V3;

	public abstract class FreeSpinsPopupWithButtonBase : FreeSpinsPopupBase {
		private IReadOnlyList<ButtonNode> _buttons;

		protected abstract IReadOnlyList<ButtonNode> GetButtons();
		protected abstract void OnButtonClicked();

		protected FreeSpinsPopupWithButtonBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
		}

		protected override void InitializeComponents() {
			base.InitializeComponents();

			_buttons = GetButtons();
			SubscribeButtons();
		}

		protected override void Dispose(bool disposing) {
			UnsubscribeButtons();
			base.Dispose(disposing);
		}

		private void UnsubscribeButtons() {
			foreach (ButtonNode b in _buttons) {
				b.Clicked -= ButtonOnClicked;
			}
		}

		private void ButtonOnClicked() {
			// Unsubscribes all buttons before reacting, so any later clicks do nothing.
			UnsubscribeButtons();
			OnButtonClicked();
		}

		private void SubscribeButtons() {
			foreach (ButtonNode b in _buttons) {
				b.Clicked += ButtonOnClicked;
			}
		}
	}
}
