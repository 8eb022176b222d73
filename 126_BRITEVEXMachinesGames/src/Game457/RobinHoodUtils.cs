/*
 * Answers three yes/no questions about the current and previous spin responses: whether the free
 * spin multiplier display should animate, appear or hide. Each method reads response flags or runs
 * a shared detector command, and the class keeps no state.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game457
{
    public class RobinHoodUtils
    {
        public bool NeedAnimateMultiplayer(IResponseFeatureContext featureContext, List<int> dynamicMultiplayerMode)
        {
            int freeSpinModeId = featureContext.CurrentResponse.Spin.FreeSpinsModeId;

            IsFreeSpinsDetectorCommand isFSCommand = new IsFreeSpinsDetectorCommand(featureContext.CurrentResponse, featureContext.PreviousResponse);
            isFSCommand.Execute();

            // True only when the detector reports a free spin and the current FreeSpinsModeId is
            // in the given list; an empty list always gives false.
            return isFSCommand.Result && dynamicMultiplayerMode.Contains(freeSpinModeId);
        }

        public bool NeedShowMultiplayer(IResponseFeatureContext featureContext)
        {
            // The second branch treats a free spin that comes right after a start-game response as
            // the first one. The null check keeps it from throwing when there is no previous
            // response.
            bool isFirstFreeSpin = featureContext.CurrentResponse.Spin.WasFreeSpinsFirstRound
                                   || (featureContext.PreviousResponse != null && featureContext.PreviousResponse.Spin.IsStartGame && featureContext.CurrentResponse.Spin.WasFreeSpin);

            return featureContext.CurrentResponse.IsBonus || isFirstFreeSpin;
        }

        public bool NeedHideMultiplayer(IResponseFeatureContext featureContext)
        {
            IsLastFreeSpinsDetectorCommand isLastFSCommand = new IsLastFreeSpinsDetectorCommand(featureContext.CurrentResponse, featureContext.PreviousResponse);
            isLastFSCommand.Execute();
            return isLastFSCommand.Result;
        }
    }
}
