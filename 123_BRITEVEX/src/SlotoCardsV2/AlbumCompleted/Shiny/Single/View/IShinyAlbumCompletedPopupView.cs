/*
 * View contract for the shiny album completed popup. It is like the regular popup view but has no
 * checkbox, collect-button or sound controls, and it uses an open animation call instead.
 */
using System;

using Monosyne;
using Monosyne.Scene.V3;

using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.View
{
	interface IShinyAlbumCompletedPopupView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IDisposable
	{
		event Action CollectClicked;

		Game SceneGame { get; }
		ContainerNode CoinsTarget { get; }

		void PlayPopupOpenAnimation();

		void SetLogo(WebImageNode node);
		void SetRewardCoins(string valueStr);
	}
}
