// The wall's message services, handed to the wall's main controller as one.
namespace BRITEVEX.Wall.Service
{
    public interface IWallServices
    {
        IGettingWallMessageService GettingWallMessageService { get; }

        ISendingWallMessageService SendingWallMessageService { get; }

        IReceivingWallMessagesService ReceivingWallMessagesService { get; }
    }
}
