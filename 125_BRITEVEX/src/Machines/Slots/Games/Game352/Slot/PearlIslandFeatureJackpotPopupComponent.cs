/*
 * Builds a playable action series that shows the jackpot win popup, waits for its back button and
 * then removes it. The popup is created up front in GetShowJackpotPopupAction. Showing it through
 * a fade behavior onto the shared popups scene, and the later cleanup, run only when the series
 * reaches those steps. While the series plays, the popup, its showing behavior and the show handle
 * sit in fields, and RemovePopup clears them.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using Monosyne;
using Monosyne.Components;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using Monosyne.Actions;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups;
using IComponentHost = Core.Controllers.Infra.IComponentHost;
using SF.Common.UI.ViewContext;
using SF.Common.Dependencies;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    public class PearlIslandFeatureJackpotPopupComponent : SlotComponentBase
    {
        private readonly CustomPopupRootComponent _customPopupRootComponent;
        private PearlIslandFeatureJackpotPopup _popupScene;
        private IShowingBehavior<AbstractNode> _emptyShowingBehavior;
        private IDisposable _disposable;

        public PearlIslandFeatureJackpotPopupComponent(CustomPopupRootComponent customPopupRootComponent)
        {
            _customPopupRootComponent = customPopupRootComponent;
        }

        public AbstractIntervalAction GetShowJackpotPopupAction(double winAmount, int jackpotType)
        {
            // Only BigJackpotId (8) makes the popup giant; 7 or any other value gives false.
            bool isGiant = jackpotType == PearlISlandConstants.BigJackpotId;

            // Each call builds its own popup; the series takes it over when it is played.
            PreparePopup(winAmount, isGiant);
            var popupScene = _popupScene;
            var showingBehavior = _emptyShowingBehavior;
            _popupScene = null;
            _emptyShowingBehavior = null;

            // Runs first in the series: it puts the captured popup back into the fields and keeps
            // the handle returned by Show so RemovePopup can dispose it.
            var prepareAction = new FuncIntervalAction(() =>
            {
                _popupScene = popupScene;
                _emptyShowingBehavior = showingBehavior;
                _disposable = _emptyShowingBehavior.Show(_customPopupRootComponent.PopupsScene, _popupScene);
            }, true);

            var freeResourcesAction = new FuncIntervalAction(() =>
            {
                RemovePopup();
            }, true);

            return new SeriesAction(
                prepareAction,
                popupScene.GetShowPopupAction(),
                popupScene.WaitForBackButtonPressAction,
                freeResourcesAction);
        }

        private void PreparePopup(double winAmount, bool isGiant)
        {
            // Builds only when no popup is held in the field at the moment of the call.
            if (_popupScene == null)
            {
                _emptyShowingBehavior = ShowingBehaviors<AbstractNode>.FadeShowingBehavior().ConfigureFade(settings =>
                {
                    settings.FadeCoefficient = 0.8f;
                });

                _popupScene = MachinesUIFactory
                    .CreateAndInitialize<PearlIslandFeatureJackpotPopup>().WithParams(winAmount, isGiant);
            }
        }

        private void RemovePopup()
        {
            if (_popupScene != null)
            {
                // Detached from whatever container it was shown in; RemovePopup then drops every
                // reference, acting on whichever popup the fields hold when it runs.
                if (_popupScene.Parent != null)
                    ((ContainerNode)_popupScene.Parent).RemoveChild(_popupScene, ComponentRemoveMode.Detach);
                _popupScene = null;
            }
            _disposable.DisposeIfNotNull();
            _disposable = null;
            _emptyShowingBehavior = null;
        }
    }
}
