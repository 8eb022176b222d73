// Stand-in written from the program's callers: Machines.UI.MachinesSceneResourceAttribute is used here but not held by this program.

namespace Machines.UI
{
    public partial class MachinesSceneResourceAttribute : global::System.Attribute
    {
    }
}
