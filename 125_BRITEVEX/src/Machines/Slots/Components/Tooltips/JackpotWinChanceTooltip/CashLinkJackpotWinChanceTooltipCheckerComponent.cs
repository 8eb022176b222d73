/*
 * Reports whether the current game's jackpot is of the CashLink kind. It synchronously executes
 * the GetJackpotGame command with the game id and checks the returned jackpot.
 */
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Ui.ActionWheel;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.JackpotWinChanceTooltip
{
    public class CashLinkJackpotWinChanceTooltipCheckerComponent : SlotComponentBase, IJackpotWinChanceTooltipChecker
    {
        private readonly GenericCommandProxy _commandProxy;

        public CashLinkJackpotWinChanceTooltipCheckerComponent(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public bool IsFeatureInitialized()
        {
            var isJackpotFeatureFound = false;
            
            // Blocks until the command returns, and a null result, meaning no jackpot game, gives
            // false.
            var jackpotGameInfo = _commandProxy.ExecuteSync<JackpotGame>("BRITEVEX.Jackpots",
                "GetJackpotGame", GameId);
            
            // Any jackpot kind other than CashLink also gives false.
            if (jackpotGameInfo != null && jackpotGameInfo.Jackpot.JackpotKind == JackpotKind.CashLink)
            {
                isJackpotFeatureFound = true;
            }
            
            return isJackpotFeatureFound;
        }
    }
}
