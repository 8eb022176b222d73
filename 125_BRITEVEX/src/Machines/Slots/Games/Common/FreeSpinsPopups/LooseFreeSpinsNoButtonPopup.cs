/*
 * Lose popup that hides itself without a click as soon as its show state's enter action completes,
 * and always reports NoShare. It subscribes in the constructor and removes the handler on the
 * first completion or on dispose, whichever comes first.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using ContentSystem.Scenes;
	using Monosyne;
	using Monosyne.Content;
	using Monosyne.Fsm;
	using Monosyne.Scene.V3;
	using BRITEVEX.Machines.UI;

	[MachinesSceneResource]
	internal class LooseFreeSpinsNoButtonPopup : EndFreespinsPopup {
		private readonly BaseState _showState;

		public LooseFreeSpinsNoButtonPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
			_showState = RootControlNode.StateMachine.FindStateById<BaseState>("show");

			_showState.EnterAction.Done += EnterActionOnDone;
		}

		protected override void Dispose(bool disposing) {
			_showState.EnterAction.Done -= EnterActionOnDone;

			base.Dispose(disposing);
		}

		private void EnterActionOnDone() {
			_showState.EnterAction.Done -= EnterActionOnDone;

			HidePopup(CommonViews.Contracts.SharingPopupResult.NoShare);
		}
	}
}
