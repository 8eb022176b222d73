/*
 * Welcome popup for a bonus game. It hooks up its close button when built and, given
 * BonusGameWelcomePopupData, plays the background sound node named in that data.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.BonusGame.Common.Popups;
using ContentSystem;

namespace BRITEVEX.BonusGame.Controller.Popups
{
	public class BonusGameWelcomePopup : PopupV3<Unit>,
	                                     IBonusGamePopup
	{
		public BonusGameWelcomePopup(ContainerNode node, IHierarchicContentManager contentManager)
				: base(node, contentManager)
		{
			var closeButton = _sceneObject.FindById<ButtonNode>("btn_close");
			HandleCloseButton(closeButton);
		}
		
		public void WithData(object data)
		{
			// Any other data type makes this cast throw InvalidCastException.
			var welcomeData = (BonusGameWelcomePopupData)data;
			_sceneObject.FindById<StreamingNode>(welcomeData.SoundBgName).Play();
		}
	}
}
