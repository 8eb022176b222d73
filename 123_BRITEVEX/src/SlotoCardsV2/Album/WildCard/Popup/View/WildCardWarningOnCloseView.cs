/*
 * Warning popup shown before closing, with a timer text and two buttons. The close button ends the
 * popup with CloseWarningResult.Close and the stay button with CloseWarningResult.Stay. SetTimer
 * only writes the timer text, and explicit disposal detaches the node before the base cleanup.
 */
using ContentSystem;
using ContentSystem.Resources.Scenes;
using ContentSystem.Scenes;
using FarApi.Clans.Contract;
using FarApi.Common.Contract;
using FarApi.SlotoCards_Ver2.Contracts;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;
using BRITEVEX.Viper.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	[SceneResource("SlotoCardsVer2/WildCard/sceneTimeToExpireAreYouSure.object", ScreenConstructor.PortraitOnly, SceneVersion.Ver2)]
	public partial class WildCardWarningOnCloseView : PopupV3<CloseWarningResult>, IWildCardWarningOnCloseView, ITimerView
	{
		public WildCardWarningOnCloseView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// Both buttons are registered in the constructor, so InitializeComponents must have
			// filled the button fields before this runs.
			HandleCloseButton(_closeBtn, CloseWarningResult.Close);
			HandleCloseButton(_stayBtn, CloseWarningResult.Stay);
		}

		public void SetTimer(string timerString)
		{
			_timerTxt.TextRenderer.Text = timerString;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DetachFromParent();
			}

			base.Dispose(disposing);
		}
	}
}
