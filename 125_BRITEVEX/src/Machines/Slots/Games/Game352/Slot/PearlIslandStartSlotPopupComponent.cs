/*
 * On slot start, shows the start popup and waits for it to close, except when the start response
 * is collapsing. In both cases it then marks WaitForPopupGetClosed as skipped, and only after the
 * popup's await ends. The method is async void, so its caller does not wait for it.
 */
using System.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    public class PearlIslandStartSlotPopupComponent : StartSlotPopupComponent
    {
        public readonly WaitAction WaitForPopupGetClosed;

        public PearlIslandStartSlotPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
            WaitForPopupGetClosed = new WaitAction();
        }

        protected override async void OnSlotStart()
        {
            if (!StartGameResponse.IsCollapsing)
            {
                await this.CreateAndShowPopup<Monosyne.Unit, AbstractNode>(_loadingOverlayFactory,
                    () => MachinesUIFactory.CreateAndInitialize<StartSlotPopup>("slot/popups/start_slot/scene.object", ContentSystem.Scenes.SceneVersion.SF150),
                    cancellationToken: CancellationToken.None);
            }
            WaitForPopupGetClosed.Skip = true;
        }
    }
}
