// Stand-in written from the program's callers: BRITEVEX.Clans.API.Interfaces.Command.IOpenClanWallCommand is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Command
{
    public partial interface IOpenClanWallCommand
    {
    }
}
