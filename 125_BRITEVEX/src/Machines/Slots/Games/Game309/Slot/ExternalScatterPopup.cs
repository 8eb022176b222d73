/*
 * Loads the free-spins scene popup, which closes with a sharing choice. The back button closes it
 * with Share when the share checkbox is checked and with BackToGame otherwise. SetScatterPage
 * posts a scatter event to each of three named nodes, and WithTotalWinText sets the total win
 * label. Both return the popup for chaining.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Contracts;
using SM.PayTableOverWork.New;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.Machines.UI;
using Monosyne.Renderers;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.Slots.Games.Game309.Slot
{
	[MachinesSceneResource("slot/popups/freespins/scene.object")]
	public class ExternalScatterPopup : PopupV3<SharingPopupResult>
	{
		private readonly ButtonNode _back;
		private readonly CheckBoxNode _share;
		private readonly BitmapTextNode _totalWin;

		public ExternalScatterPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
			: base(rootSceneObject, contentManager)
		{
			// The three nodes are looked up once in the constructor, so the click handler below
			// reads the same checkbox instance.
			_back = _sceneObject.FindById<ButtonNode>("back_to_game");
			_share = _sceneObject.FindById<CheckBoxNode>("share");
			_totalWin = _sceneObject.FindById<BitmapTextNode>("total_win_text");

			_back.Clicked += () =>
			{
				var result = _share.Checked ? SharingPopupResult.Share : SharingPopupResult.BackToGame;
				DoClose(result);
			};
		}

		public ExternalScatterPopup SetScatterPage()
		{
			var shareStatesNode = _sceneObject.BfSearch<ControlNode>("share_states");
			// A node that is absent or has no state machine is skipped, so the page switch applies
			// only to the nodes the scene provides.
			if (shareStatesNode != null && shareStatesNode.StateMachine != null) 
			{
				shareStatesNode.PostStateMachineEvent("scatter");
			}

			var buttonContainerNode = _sceneObject.BfSearch<ControlNode>("button_container");
			if (buttonContainerNode != null && buttonContainerNode.StateMachine != null) 
			{
				buttonContainerNode.PostStateMachineEvent("scatter");
			}

			var pagesNode = _sceneObject.BfSearch<ControlNode>("pages");
			if (pagesNode != null && pagesNode.StateMachine != null) 
			{
				pagesNode.PostStateMachineEvent("scatter");
			}

			return this;
		}

		public ExternalScatterPopup WithTotalWinText(string totalWinText) 
		{
			_totalWin.TextLineRenderer.Text = totalWinText;
			return this;
		}
	}
}
