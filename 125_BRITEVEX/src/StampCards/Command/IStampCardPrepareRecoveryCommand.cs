/*
 * Command contract that asynchronously acts on one game identified by a string.
 */
using System.Threading.Tasks;

namespace BRITEVEX.StampCards.Command
{
    public interface IStampCardPrepareRecoveryCommand
    {
        Task Execute(string gameId);
    }
}
