// Stand-in written from the program's callers: BRITEVEX.AnimationActions.PrinceRoamingWildModelDto is used here but not held by this program.

namespace BRITEVEX.AnimationActions
{
    public partial class PrinceRoamingWildModelDto
    {
        public virtual dynamic MergeIconInfo { get; set; }
    }
}
