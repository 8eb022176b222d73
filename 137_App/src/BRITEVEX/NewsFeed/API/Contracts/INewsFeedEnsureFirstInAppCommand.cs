// The program's own contract of 084's check that the first news feed message can be shown (its image stored).
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.NewsFeed.API.Contracts
{
    public interface INewsFeedEnsureFirstInAppCommand
    {
        Task<bool> Execute(CancellationToken stopToken);
    }
}
