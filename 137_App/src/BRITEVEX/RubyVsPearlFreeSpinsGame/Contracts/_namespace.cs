// The program's own namespace BRITEVEX.RubyVsPearlFreeSpinsGame.Contracts, which 125's RubyVsPearl free-spins action builder imports; no type of it is used there.
namespace BRITEVEX.RubyVsPearlFreeSpinsGame.Contracts
{
}
