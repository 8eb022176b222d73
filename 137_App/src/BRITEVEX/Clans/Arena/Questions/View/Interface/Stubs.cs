// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Questions.View.Interface.Stubs is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Questions.View.Interface
{
    public partial class Stubs
    {
        public static dynamic Empty { get; set; }
    }
}
