/*
 * Builds the command that shows a personal jackpot win popup. Build casts the event info to
 * PersonalJackpotShowPopupEventInfo and looks up the game's keys by GameId. It derives the scene
 * path from them, wraps it in an initialize command carrying the won value and formatter, and
 * returns a ShowUnitPopupCommand using the context's controller, overlay, stop token and showing
 * behavior.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder
{
    public class PersonalJackpotShowPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly IValueFormatter _formatter;
        private readonly Dictionary<int, PersonalJackpotKeysDto> _config;

        public PersonalJackpotShowPopupCommandBuilder(IValueFormatter formatter, Dictionary<int, PersonalJackpotKeysDto> config)
        {
            _formatter = formatter;
            _config = config;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var info = (PersonalJackpotShowPopupEventInfo)showPopupEventInfo;
            // A GameId missing from the config makes the dictionary lookup throw
            // KeyNotFoundException.
            var resourcePattern = _config[info.GameId].ResourcePrefix + "{0}";
            // Every occurrence of JackpotIdPrefix is removed from the id and ResourcePrefix is put
            // in front. With ResourcePrefix "pj_", JackpotIdPrefix "g5_" and id "g5_mini", the
            // path is "slot/popups/jackpotWin/scene_pj_mini.object".
            var initCommand =
                new ReelsJackpotInitializeWinPopupCommand<ReelsJackpotWinPopupBase>(
                    $"slot/popups/jackpotWin/scene_{string.Format(resourcePattern, info.PersonalJackpotId.Replace(_config[info.GameId].JackpotIdPrefix, string.Empty))}.object",
                    context.MachineUiFactory, info.WonValue.Value, _formatter);

            return new ShowUnitPopupCommand<ReelsJackpotWinPopupBase>(context.Controller, context.LoadingOverlayFactory,
                initCommand, context.StopTokenSource, context.DefaultShowingBehavior);
        }
    }
}
