// The program's own contract of the news feed's background image loading (084's root controller starts it before
// each opening, without waiting).
namespace BRITEVEX.NewsFeed.API.Contracts
{
    public interface INewsFeedRunBackgroundImagesLoadingCommand
    {
        void Execute();
    }
}
