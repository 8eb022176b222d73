/*
 * View contract exposing two banner container nodes, a frame pulse source and a click event, for a
 * presenter that places banners in them.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Banners.View
{
    public interface IBannerContainerView : IPresenterView
    {
        event Action BannerClicked;

        IFramePulse FramePulse { get; }
        ContainerNode BannerContainerOne { get; }
        ContainerNode BannerContainerTwo { get; }
    }
}
