/*
 * Decides whether the current slot game may enter its jackpot and answers over the event bus with
 * a JackpotStartGameParams. A game with no jackpot info gets jackpot id -1 and Excluded. A game
 * with a bonus, free spins, respin or scatter in progress gets Pending with its current total bet,
 * unless it is the game waiting for a jackpot restore. Every other game opens an eligibility
 * screen controller on the slot composite controller, and that screen's result becomes the answer.
 * The repository's RestoreJackpotGame links this command to RestoreJackpotCommand, which sets it
 * before launching a game.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Core;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.API.Model.Enums;
using BRITEVEX.Jackpot.Controller;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Machines.Extensions;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RegularBonus.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UiCommon.Slots;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using XLog;
using BRITEVEX.SlotBase;
using BRITEVEX.SlotBase.BigWin;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.Controller;
using SF.Common.View.Snapshot;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.ProxyParams;

namespace BRITEVEX.Jackpot.Command
{
    public class GetJackpotEligibilityCommand : EventBusCommand<JackpotEligibilityScreenModel>
    {
        private readonly IControllerFactory _controllerContext;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ModulesOrchestrator _orchestrator;
        private readonly JackpotRepository _jackpotRepository;

        public GetJackpotEligibilityCommand(
            IControllerFactory controllerContext, 
            IOverlayFactory overlayFactory, 
            ModulesOrchestrator orchestrator,
            ResponseWithTopic responseWithTopic,
            IEventBusService busService, 
            JackpotRepository jackpotRepository) : base(responseWithTopic, busService)
        {
            _orchestrator = orchestrator;
            _jackpotRepository = jackpotRepository;
            _controllerContext = controllerContext;
            _overlayFactory = overlayFactory;
        }

        protected override async Task ProcessCommand(JackpotEligibilityScreenModel param)
        {
            // The lookup is by the game's id. A null result means the game has no jackpot entry,
            // so no jackpot id is available, which is why -1 is sent.
            var jackpotGame = _jackpotRepository.Jackpots.GetJackpotGameInfo(param.GameModel.GameId);
            if (jackpotGame == null)
            {
                Result = new JackpotStartGameParams(-1, null, EligibilityStatus.Excluded);
                return;
            }

            // RestoreJackpotCommand sets RestoreJackpotGame just before it launches that machine.
            // When the ids match, this game skips the activity check below and goes straight to
            // the eligibility screen.
            var isRestoreJackpot = _jackpotRepository.RestoreJackpotGame != null &&
                                   _jackpotRepository.RestoreJackpotGame.machine_id == param.GameModel.GameId;

            if (!isRestoreJackpot && IsSlotHasActivity(param))
            {
                // The jackpot id and current bet go back with Pending. For example, a game with
                // jackpot 12 that is in free spins at bet 500 answers (12, 500, Pending).
                Result = new JackpotStartGameParams(jackpotGame.Jackpot.Id, param.TotalBet, EligibilityStatus.Pending);
                return;
            }

            var slotCompositeController = _orchestrator.GetByTag("SlotCompositeController");
            // The setup lambda runs on the new controller before it is used, so the screen is
            // built with the game and its maximum total bet. The await ends when the screen
            // produces its outcome.
            var result = await slotCompositeController.CreateAndAddController<EligibilityScreenController, JackpotStartGameParams>(
                _controllerContext,
                _overlayFactory,
                c =>
                {
                    c.GameModel = param.GameModel;
                    c.MaxTotalBet = param.MaxTotalBet;
                },
                null,
                slotCompositeController.ViewContext);
            
            // Result is assigned only when the screen's task completed. Otherwise this command
            // leaves Result untouched.
            if (result.IsCompleted)
            {
                Result = result.Result;
            }
        }
        
        /// <summary>
        /// Any single active feature counts as activity.
        /// </summary>
        private static bool IsSlotHasActivity(JackpotEligibilityScreenModel param)
        {
            return param.IsBonus || param.IsFreeSpins || param.IsRrespin || param.IsScatter;
        }
    }
}
