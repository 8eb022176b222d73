// Tells the clan mascot of a clan challenge progression post ("BRITEVEX.Wall"/"ClansMascotXpMessageInfo"): the post's
// title, the clan and the points gained.
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Model.ClansMascot.Model;

namespace BRITEVEX.Wall.ClansMascot
{
    /// <summary>
    /// CanProcess and Process test for the same model type, so only progression posts lead to a
    /// publish.
    /// </summary>
    public class WallClansMascotXpInfoProcessor : IWallMessageNotifyProcessor
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public WallClansMascotXpInfoProcessor(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public bool CanProcess(IWallMessageModel messageModel) => messageModel is WallClansMascotProgressionMessageModel;

        public Task Process(IWallMessageModel messageModel, string wallId)
        {
            // The type test is repeated here, so a call for any other model publishes nothing
            // instead of failing.
            if (messageModel is WallClansMascotProgressionMessageModel progression)
            {
                // Publishes without awaiting anything; the wall id goes out as the clan id, and
                // the title is read from the post's assets.
                _eventBusPublisher.SerializeAndPublish("BRITEVEX.Wall", "ClansMascotXpMessageInfo", new ClansMascotXpMessageInfoDto
                {
                    Title = progression.AssetsModel.GetText(WallAssetsConst.Title),
                    ClanId = wallId,
                    Amount = progression.Amount,
                });
            }

            // Nothing here is asynchronous, so the task is already complete.
            return Task.CompletedTask;
        }
    }
}
