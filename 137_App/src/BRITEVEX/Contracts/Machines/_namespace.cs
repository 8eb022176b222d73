// The program's own namespace BRITEVEX.Contracts.Machines, which 114's WOSWinningScreenPresenter import; none of its classes is used in the build.
namespace BRITEVEX.Contracts.Machines
{
}
