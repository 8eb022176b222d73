/*
 * View contract for the regular album completed popup: a cancellable, disposable content view with
 * a Unit result, a collect click event, a coins target node, a checkbox and a set of setters.
 */
using SF.Common.UI.ModelView;
using System;

using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View
{
	interface IAlbumCompletedPopupView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IDisposable
	{
		event Action CollectClicked;

		ContainerNode CoinsTarget { get; }
		CheckBoxNode CheckBox { get; }
		Game SceneGame { get; }

		void StartAnimation();
		void SetCollectButtonActive(bool v);
		void SetLogo(WebImageNode node);
		/// <summary>
		/// Takes the coin amount as a ready-made string, so any number formatting happens before
		/// this call.
		/// </summary>
		void SetRewardCoins(string valueStr);
		void SetCounterSoundActive(bool v);
	}
}
