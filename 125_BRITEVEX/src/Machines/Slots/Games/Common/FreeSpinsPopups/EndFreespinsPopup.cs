/*
 * Implements the end-of-free-spins popup view. It fills every total-win and formula text node,
 * holds the share checkbox and the sharing flag, and closes with a share result when any
 * back-to-game button is clicked. The With methods return the popup itself, so callers can chain
 * configuration before showing it.
 */
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using System.Collections.Generic;

	using ContentSystem.Scenes;

	using Monosyne.Content;
	using Monosyne.Ext.Utils;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;

	using SF.Common.UI;

	using BRITEVEX.CommonViews.Contracts;
	using BRITEVEX.Machines.UI;

	[MachinesSceneResource]
	public class EndFreespinsPopup : FreeSpinsPopupWithButtonBase {
		/// <summary>
		/// Set by WithSharing. Share is reported only when this flag and the checkbox are both
		/// true.
		/// </summary>
		protected bool SharingOption;
		protected readonly CheckBoxNode ShareCheckBox;

		private readonly List<BitmapTextNode> _totalWinTexts;

		public EndFreespinsPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
			_totalWinTexts = _sceneObject.FindAllById<BitmapTextNode>("txt_totalWin");
			// The scene may have no ckx_share node, and every use below checks for null.
			ShareCheckBox = _sceneObject.FindById<CheckBoxNode>("ckx_share");
		}

		public EndFreespinsPopup WithParams(string totalWin) {
			_totalWinTexts.ChangeText(totalWin);

			return this;
		}

		public EndFreespinsPopup WithSharingState(bool sharingChecked) {
			if (ShareCheckBox != null) {
				ShareCheckBox.Checked = sharingChecked;
			}

			return this;
		}

		public EndFreespinsPopup WithSharing(bool sharingOption) {
			SharingOption = sharingOption;
			return this;
		}

		public EndFreespinsPopup WithFormula(string formulaText) {
			_sceneObject.FindAllById<BitmapTextNode>("txt_formulaText").ChangeText(formulaText);
			return this;
		}

		protected override IReadOnlyList<ButtonNode> GetButtons() {
			return _sceneObject.FindAllById<ButtonNode>("btn_backToGame");
		}

		protected override void OnButtonClicked() {
			SharingPopupResult result = SharingPopupResult.NoShare;
			if(ShareCheckBox != null) {
				// For example, a checked box with SharingOption false still yields NoShare.
				result = ShareCheckBox.Checked && SharingOption ? SharingPopupResult.Share : SharingPopupResult.NoShare;
			}

			HidePopup(result);
		}
	}
}
