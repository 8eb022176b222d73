// Stand-in written from the program's callers: namespace BRITEVEX.ElevatorMiniGame.Api.Progress is used here but not held by this program.

namespace BRITEVEX.ElevatorMiniGame.Api.Progress
{
}
