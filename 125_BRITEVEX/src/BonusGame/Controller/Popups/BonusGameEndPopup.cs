/*
 * End-of-bonus popup that wires its close button when constructed. Given BonusGameEndPopupData, it
 * shows the total win text and plays the named background sound node.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.BonusGame.Common.Popups;
using ContentSystem;

namespace BRITEVEX.BonusGame.Controller.Popups
{
	public class BonusGameEndPopup : PopupV3<Unit>,
									 IBonusGamePopup
	{
		private readonly BitmapTextNode _txtTotalWin;

		public BonusGameEndPopup(ContainerNode node,
		                         IHierarchicContentManager contentManager)
				: base(node, contentManager)
		{
			_txtTotalWin = _sceneObject.FindById<BitmapTextNode>("txt_totalWin");

			var closeButton = _sceneObject.FindById<ButtonNode>("btn_close");
			HandleCloseButton(closeButton);
		}

		public void WithData(object data)
		{
			// Any other data type makes this cast throw InvalidCastException. Null data passes the
			// cast, but the next line then throws NullReferenceException.
			var endData = (BonusGameEndPopupData)data;
			_txtTotalWin.TextRenderer.Text = endData.TotalWin;
			_sceneObject.FindById<StreamingNode>(endData.SoundBgName).Play();
		}
	}
}
