/*
 * Contract for the world screen. It exposes the map, tutorial, tutorial popup and event island
 * containers, raises opened and info-click events, shows clouds and sets the points balance text.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaWorldView : IPresenterView
    {
        event Action Opened;
        event Action InfoClicked;

        ContainerNode MapContainer { get; }

        ContainerNode TutorialContainer { get; }

        ContainerNode TutorialPopupContainer { get; }

        ContainerNode EventIslandContainer { get; }

        void ShowClouds();

        void SetPointsBalanceText(string value);
    }
}
