/*
 * Runs the single bonus round through the shared one-round base class and supplies the data for
 * the finish popup from the processor's last bonus response.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Games.Game381.Bonus.Popup;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round
{
    public class RoundScenario : BonusOneRoundScenarioBase
    {
        public RoundScenario(Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable, Action<bool> setShareAction, AdditionalBonusGameParams additionalParams, CancellationTokenSource cancellationTokenSourceFunc) : 
            base(getEngineFunc, getProcessorFunc, isReplayAvailable, setShareAction, additionalParams, cancellationTokenSourceFunc)
        {
        }

        protected override BonusPopupContextBase CreateBonusFinishPopupContext()
        {
            // Matches the prize pool used in the finish DTO. For example, totalWin 500 with
            // multiplayer 5 gives 100, formatted with thousands separators and a fractional part.
            var winAmount = (Processor.LastBonusResponse.totalWin / Processor.LastBonusResponse.multiplayer).ToCommaSeparatedStringWithFractional();
            // Written with a capital X, for example "X5". The plank and items use a lowercase "x".
            var bonusValue = $"X{Processor.LastBonusResponse.multiplayer}";
            var totalWin = GetTotalWin();
            // The popup also receives the total win from the base class and the machine's popup
            // sharing setting.
            return new SecretAgentBonusFinishPopupContext(winAmount, bonusValue, totalWin, (bool)AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings.MachinePopupSharingEnabled);
        }
    }
}
