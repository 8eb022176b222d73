// The clan navigation's MascotItems page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand;
// the arena opens on it for "BRITEVEX.Clans"/"OpenMascotItemsPage", the mascot's XP popup's "see in clan"): the clan
// mascot's items page ("BRITEVEX.ClansMascot"/"InitAndRunMascot", view ItemsPage) in the page's holder, handed to the
// mascot as the clan lobby's mascot controller hands it the lobby's holder (UpdateMascotHolder, by the holder's id), once
// the mascot's presentation, started on the game thread's queue, listens for it (after the presentation's start in that
// queue: the click runs from the main looper's queue, which runs apart from it).
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationMascotItemsButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        private readonly IEventBusService _eventBus;
        private readonly Monosyne.Threading.IThreadEnvironment _threadEnvironment;

        public NavigationMascotItemsButtonClickActionCommand(IEventBusService eventBus, Monosyne.Threading.IThreadEnvironment threadEnvironment)
        {
            _eventBus = eventBus;
            _threadEnvironment = threadEnvironment;
        }

        public ClanNavigationType Type => ClanNavigationType.MascotItems;

        public async Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel)
        {
            var content = navigationClickActionModel.ContentViewModel;
            var holder = new ContainerNode(content.Holder.Game) { Id = Guid.NewGuid().ToString() };
            content.Holder.AddChild(holder);
            var presentationId = Guid.NewGuid().ToString();
            var run = _eventBus.PublishRequest<UnitSerializable>("BRITEVEX.ClansMascot", "InitAndRunMascot", new InitAndRunMascotRequestDto
            {
                ClanId = navigationClickActionModel.ClanLobbyService.ClanLobbyModel.ClanModel.Id,
                ViewType = "ItemsPage",
                PresentationId = presentationId,
                ViewContextId = navigationClickActionModel.BaseController.ViewContext.Id,
            }, content.DisposeToken);
            await Task.Factory.StartNew(() => { }, CancellationToken.None, TaskCreationOptions.None, _threadEnvironment.TaskScheduler);
            _eventBus.SerializeAndPublish("BRITEVEX.ClansMascot", "UpdateMascotHolder", new UpdateMascotHolderDto
            {
                HolderId = holder.Id,
                PresentationId = presentationId,
            });
            await run.Task;
            return ClanControllerResult.None;
        }
    }
}
