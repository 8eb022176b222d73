/*
 * View contract for an island on the world map. It raises a click event, exposes a rewards
 * container, and sets the id, icon, number, and the text and visibility of the points info. The
 * locked and unlocked states, and the yellow and blue points states, are each set by their own
 * method rather than by one flag.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaWorldIslandView : IPresenterView
    {
        event Action IslandClicked;

        ContainerNode RewardsContainer { get; }

        void SetId(string id);

        void SetIcon(ImageStreamNode icon);

        void SetDefaultIconHidden(bool value);

        void SetDynamicIconHidden(bool value);

        void SetUnlockedState();

        void SetLockedState();

        void SetPointsInfoText(string value);

        void SetPointsInfoHidden(bool value);

        void SetYellowPointsState();

        void SetBluePointsState();

        void SetNumberVisibility(bool isVisible);

        void SetNumber(string number);
    }
}
