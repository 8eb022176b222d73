// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.AppCustomizations is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial class AppCustomizations
    {
        public static dynamic Promotions { get; set; }
    }
}
