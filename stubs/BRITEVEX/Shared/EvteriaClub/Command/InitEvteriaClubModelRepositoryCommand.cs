// Stand-in for the framework's command that makes the club model of a player who has none yet
// (BRITEVEX.Shared.EvteriaClub.Command.InitEvteriaClubModelRepositoryCommand): a new, empty model.
using System.Threading.Tasks;

namespace BRITEVEX.Shared.EvteriaClub.Command
{
    public class InitEvteriaClubModelRepositoryCommand
    {
        public Task<EvteriaClubModel> Execute() => Task.FromResult(new EvteriaClubModel());
    }
}
