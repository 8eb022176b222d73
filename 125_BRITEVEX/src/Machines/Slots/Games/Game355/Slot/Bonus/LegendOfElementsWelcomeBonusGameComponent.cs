/*
 * Builds the welcome-bonus popup as one sequenced action. ShowPopup creates the popup scene
 * immediately if none exists. The returned series fades the popup into the reel scene container
 * with a 0.8 fade coefficient, waits on its "play" state, switches it to default, and then removes
 * and disposes it. RemovePopup also runs on dispose, so a popup still on screen is cleaned up
 * together with the component.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Debug;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Extensions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.AnimationActions.StateMachine;
using SM.MachineFacades;
using BRITEVEX.Utils.Extensions;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Bonus
{
    public class LegendOfElementsWelcomeBonusGameComponent : SlotComponentBase
    {
        private UIControlV3 _popupScene;
        private IDisposable _disposable;

        public AbstractIntervalAction ShowPopup()
        {
            CreatePopup("slot/popups/welcomeBonus/scene.object");

            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    _disposable = ShowingBehaviors<AbstractNode>.FadeShowingBehavior().ConfigureFade(settings =>
                    {
                        settings.FadeCoefficient = .8f;
                    }).Show(Scenes.ReelSceneContainer, _popupScene);
                }, true),
                new SeriesAction(
                    new WaitStateAction("play", () => _popupScene.Scene.StateMachine),
                    new ChangeStateAction("default", () => _popupScene.Scene.StateMachine, false)),
                new FuncIntervalAction(RemovePopup, true));
        }

        protected override void OnDispose()
        {
            RemovePopup();
            base.OnDispose();
        }

        private void CreatePopup(string pathToPopup)
        {
            // An existing popup is reused, so calling ShowPopup twice before removal shows the
            // same scene.
            if (_popupScene != null) return;
            _popupScene = MachinesUIFactory.CreateAndInitialize<SimpleMachinePopup>(pathToPopup,
                ContentSystem.Scenes.SceneVersion.Production);
        }

        private void RemovePopup()
        {
            if (_popupScene != null)
            {
                // The null-conditional skips detaching a popup that was never added to a parent.
                _popupScene.Parent?.RemoveChild(_popupScene);
                _popupScene.Dispose();
                _popupScene = null;
            }

            // The handle returned by the fade behavior's Show is disposed as well.
            _disposable.DisposeIfNotNull();
        }
    }
}
