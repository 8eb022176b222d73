/*
 * Defines an end-of-free-spins popup that closes itself once its show state's enter action
 * finishes, plus a builder that creates it from a fixed path. The popup subscribes in its
 * constructor and unsubscribes on the first completion or on dispose. It then runs the shared hide
 * sequence with a share result.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using ContentSystem.Scenes;
	using Monosyne;
	using Monosyne.Content;
	using Monosyne.Fsm;
	using Monosyne.Scene.V3;
	using BRITEVEX.CommonViews.Contracts;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Resources;

	internal class EndFreeSpinsAutoClosePopup : EndFreespinsPopup {
		private readonly BaseState _showState;

		public EndFreeSpinsAutoClosePopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
			_showState = RootControlNode.StateMachine.FindStateById<BaseState>("show");

			_showState.EnterAction.Done += EnterActionOnDone;
		}

		private void EnterActionOnDone() {
			// Detaches first so the auto-close runs only once, even if the show state is entered
			// again.
			_showState.EnterAction.Done -= EnterActionOnDone;

			var result = SharingPopupResult.NoShare;

			// Share is reported only when the checkbox exists, is checked, and sharing was allowed
			// through WithSharing.
			if (ShareCheckBox != null && ShareCheckBox.Checked && SharingOption) {
				result = SharingPopupResult.Share;
			}

			HidePopup(result);
		}

		protected override void Dispose(bool disposing) {
			_showState.EnterAction.Done -= EnterActionOnDone;

			base.Dispose(disposing);
		}
	}

	internal class EndFreeSpinsAutoClosePopupBuilder : IEndFreeSpinPopupBuilder {
		private readonly string _path;

		public EndFreeSpinsAutoClosePopupBuilder(string path) {
			_path = path;
		}

		public EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null) {
			return factory.CreateAndInitialize<EndFreeSpinsAutoClosePopup>(_path);
		}
	}
}
