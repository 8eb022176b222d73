// Stand-in written from the program's callers: Machines.Networking.Infos.ICombinationModel is used here but not held by this program.

namespace Machines.Networking.Infos
{
    public partial interface ICombinationModel
    {
    }
}
