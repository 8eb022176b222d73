/*
 * Returns the ace machine spin balance for the event's album, minus the spins of a milestone just
 * reached. The balance comes from a remote command that is named by string through the generic
 * proxy. The view data decides whether this batch reached a new milestone and, if so, which
 * reward's spins to subtract.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.AceChallenge.Builder;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Common.Helper;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
    public class GetTotalAceSpinsCommand : IGetTotalAceSpinsCommand
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(GetTotalAceSpinsCommand), null);
        
        private readonly IGetAceChallengeViewDataCommand _getAceChallengeViewDataCommand;
        private readonly GenericCommandProxy _commandProxy;

        public GetTotalAceSpinsCommand(
            IGetAceChallengeViewDataCommand getAceChallengeViewDataCommand, 
            GenericCommandProxy commandProxy)
        {
            _getAceChallengeViewDataCommand = getAceChallengeViewDataCommand;
            _commandProxy = commandProxy;
        }

        public async Task<int> Execute(
            CardsReceivedEventArgs eventArgs,
            IEnumerable<CardState> cards, 
            bool useCache = false)
        {
            var viewData = await _getAceChallengeViewDataCommand.Execute(eventArgs, useCache, -1);
            // A missing challenge config is logged and reported as zero spins instead of throwing.
            if (viewData == null)
            {
                Logger.Log(LogLevel.Error, "viewData is null", null);
                return 0;
            }

            var albumId = AlbumTools.GetAlbumId(eventArgs, cards);
            var spinsCost = await _commandProxy.Execute<int, int>(
                "BRITEVEX.AceMachine",
                "GetAceMachineBalance",
                albumId);

            if (viewData.ReachedNewMilestone)
            {
                // Milestone index at the full current count, which is the milestone this batch
                // reached.
                var currentMilestoneIndex = AceProgressUtils.MilestoneNumber(viewData.RewardModels, viewData.CurrentProgress);
                var rewardsCount = viewData.RewardModels.Count();
                // Bounds the index by the reward count before ElementAt.
                if (currentMilestoneIndex <= rewardsCount - 1 && rewardsCount != 0)
                {
                    var milestone = viewData.RewardModels.ElementAt(currentMilestoneIndex);
                    // Example: a balance of 50 and a reached milestone worth 10 spins gives 40.
                    spinsCost -= milestone.Spins;
                }
            }

            return spinsCost;
        }
    }
}
