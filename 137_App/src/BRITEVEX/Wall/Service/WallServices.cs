// The wall's message services as one (getting, sending, receiving).
namespace BRITEVEX.Wall.Service
{
    public class WallServices : IWallServices
    {
        public WallServices(IGettingWallMessageService gettingWallMessageService,
            ISendingWallMessageService sendingWallMessageService,
            IReceivingWallMessagesService receivingWallMessagesService)
        {
            GettingWallMessageService = gettingWallMessageService;
            SendingWallMessageService = sendingWallMessageService;
            ReceivingWallMessagesService = receivingWallMessagesService;
        }

        public IGettingWallMessageService GettingWallMessageService { get; }

        public ISendingWallMessageService SendingWallMessageService { get; }

        public IReceivingWallMessagesService ReceivingWallMessagesService { get; }
    }
}
