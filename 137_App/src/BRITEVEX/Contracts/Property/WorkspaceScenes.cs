// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.WorkspaceScenes is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class WorkspaceScenes
    {
        public static object InnerCircle { get; set; }
    }
}
