/*
 * Builds the command that shows a personal jackpot win popup. Build looks up the game's keys in
 * the config by GameId, derives the scene path from the jackpot id and rounds the won value. It
 * then wraps a reels-jackpot initialize command in ShowUnitPopupCommand.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Util;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using EventBus;

namespace BRITEVEX.Machines.Games.Game520.Slot.Popup
{
    public class GrandSumoPersonalJackpotShowPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly IValueFormatter _formatter;
        private readonly Dictionary<int,PersonalJackpotKeysDto> _config;

        public GrandSumoPersonalJackpotShowPopupCommandBuilder(IValueFormatter formatter, Dictionary<int,PersonalJackpotKeysDto> config)
        {
            _formatter = formatter;
            _config = config;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var reelsJackpotShowPopupEventInfo = (GrandSumoPersonalJackpotShowPopupEventInfo)showPopupEventInfo;
            // A GameId missing from _config throws KeyNotFoundException.
            var resourcePath = _config[reelsJackpotShowPopupEventInfo.GameId].ResourcePrefix + "{0}";

            // The scene path removes every occurrence of JackpotIdPrefix from the jackpot id and
            // appends the rest to ResourcePrefix. For example, ResourcePrefix "pj_",
            // JackpotIdPrefix "jp" and id "jp2" give "slot/popups/jackpotWin/scene_pj_2.object".
            // The won value is rounded to a whole number with halves going away from zero, so 12.5
            // becomes 13 and -12.5 becomes -13.
            var reelsJackpotInitializeWinPopupCommand = new ReelsJackpotInitializeWinPopupCommand<ReelsJackpotWinPopupBase>(
                $"slot/popups/jackpotWin/scene_{string.Format(resourcePath, reelsJackpotShowPopupEventInfo.PersonalJackpotId.Replace(_config[reelsJackpotShowPopupEventInfo.GameId].JackpotIdPrefix, string.Empty))}.object",
                context.MachineUiFactory,
                Math.Round(reelsJackpotShowPopupEventInfo.WonValueWithPrecision.Value, MidpointRounding.AwayFromZero), _formatter
            );

            return new ShowUnitPopupCommand<ReelsJackpotWinPopupBase>(
                context.Controller,
                context.LoadingOverlayFactory,
                reelsJackpotInitializeWinPopupCommand,
                context.StopTokenSource,
                context.DefaultShowingBehavior
            );
        }
    }
}
