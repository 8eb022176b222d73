/*
 * View contract for the default banner: a disposable presenter view that exposes its scene node
 * and accepts a background image URL.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.View
{
	public interface IClanDefaultBannerView: IPresenterView, IDisposable
	{
		AbstractNode Content { get; }

		void SetBackgroundImageUrl(string imageUrl);
	}
}
