/*
 * Contract for an asynchronous command that handles the popups that follow a mega win, given a UI
 * controller that returns a result and a game id.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using Autofac;
using JetBrains.Annotations;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.EventBus;
using BRITEVEX.Machines.InfraExtension.CreatePopup;
using BRITEVEX.Machines.UI.Popups.MegaWin;

namespace BRITEVEX.Machines.Controllers.Popups.MegaWin
{
    public interface IHandlePostMegaWinPopupsCommand
    {
        Task Execute(UIControllerWithResultBase controller, int gameId);
    }
}
