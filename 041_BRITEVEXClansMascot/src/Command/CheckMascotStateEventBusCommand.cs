/*
 * Answers a mascot status request for a clan with a challenge state string and a preview flag. It
 * returns an "Off" response in three cases: the feature is disabled, the refresh is cancelled, or
 * the refresh reports failure. Otherwise it derives the state from the stored challenge model for
 * the clan and from the tutorial step.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events;
using EventBus.Events.Data;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.ClansMascot.Contracts;
using BRITEVEX.ClansMascot.Character.Bootstrap;

namespace BRITEVEX.ClansMascot.Command
{
    internal class CheckMascotStateEventBusCommand: ICheckMascotStateEventBusCommand
    {
        private readonly IClansMascotFeatureVerificator _featureVerificator;
        private readonly IUpdateMascotFullInfoCommand _updateMascotFullInfoCommand;
        private readonly IMascotChallengeStorage _mascotChallengeStorage;
        private readonly IMascotTutorialInteractor _tutorialInteractor;

        public CheckMascotStateEventBusCommand(
            IClansMascotFeatureVerificator featureVerificator,
            IUpdateMascotFullInfoCommand updateMascotFullInfoCommand,
            IMascotChallengeStorage mascotChallengeStorage,
            IMascotTutorialInteractor tutorialInteractor)
        {
            _featureVerificator = featureVerificator;
            _updateMascotFullInfoCommand = updateMascotFullInfoCommand;
            _mascotChallengeStorage = mascotChallengeStorage;
            _tutorialInteractor = tutorialInteractor;
        }

        public async Task<GetMascotStatusResponseDto> Execute(GetMascotStatusRequestDto dto, CancellationTokenSource cts)
        {
            
            if(!_featureVerificator.IsFeatureEnable)
            {
                Log.Warn("Can not show Clans Mascot. Because feature is not enabled");
                return GetEmptyResponse;
            }

            var isOk = await _updateMascotFullInfoCommand.Execute(dto.ClanId, dto.CacheToken, cts.Token);
            // Cancellation is checked before the refresh result, so a cancelled refresh yields the
            // empty response without logging the failure warning.
            if (cts.IsCancellationRequested)
            {
                return GetEmptyResponse;
            }

            if (!isOk)
            {
                Log.Warn("Can not show Clans Mascot. Because IUpdateClansMascotInfoCommand failed.");
                return GetEmptyResponse;
            }

            var challengeState = GetMascotChallengeState(dto.ClanId);
            Log.Info($"ChallengeState value = '{challengeState}'.");

            // True only while the challenge is in progress and the tutorial is at its bye-bye
            // step. In every other state, including "3_ByeBye", it is false.
            var isAvailableForPreviewClans = challengeState == "2_Progress"
                && _tutorialInteractor.IsByeByeStep();
            // Calls IsByeByeStep again just for this log, so the logged value comes from a second
            // call and not from the value used above.
            Log.Info($"TutorialInteractor.IsByeByeStep return value = '{_tutorialInteractor.IsByeByeStep()}'.");

            return new GetMascotStatusResponseDto
            {
                ChallengeState = challengeState,
                IsAvailableForPreviewClans = isAvailableForPreviewClans                    
            };
        }

        /// <summary>
        /// Builds a new object on each access, with ChallengeState "Off" and
        /// IsAvailableForPreviewClans left at its default.
        /// </summary>
        private GetMascotStatusResponseDto GetEmptyResponse => new GetMascotStatusResponseDto
        {
            ChallengeState = "Off"
        };

        /// <summary>
        /// Checks run in a fixed order: not started gives "1_BeforeStart", started and unfinished
        /// gives "2_Progress", and otherwise the tutorial step picks "3_ByeBye" or "Off". For
        /// example, a model that is neither not-started nor in progress, with the tutorial at its
        /// bye-bye step, yields "3_ByeBye".
        /// </summary>
        private string GetMascotChallengeState(string clanId)
        {
            var mascotChallengeModel = _mascotChallengeStorage.GetMascotChallengeModel(clanId);
            if (mascotChallengeModel.IsNotStartedYet)
            {
                return "1_BeforeStart";
            }
            if (mascotChallengeModel.IsStartedAndNotFinished)
            {
                return "2_Progress";
            }
            if(_tutorialInteractor.IsByeByeStep())
            {
                return "3_ByeBye";
            }

            Log.Info($"TutorialInteractor.IsByeByeStep return value = '{_tutorialInteractor.IsByeByeStep()}'. Challenge state was set off.");

            return "Off";

        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CheckMascotStateEventBusCommand");
    }

}
