// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.MiniBonusGameSharing is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial class MiniBonusGameSharing
    {
        public MiniBonusGameSharing() { }
        public static dynamic Event { get; set; }
        public MiniBonusGameSharing(double pointsWin, dynamic arg1) { }
    }
}
