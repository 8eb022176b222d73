// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.CompleteFreeSpinsSharing is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial class CompleteFreeSpinsSharing
    {
        public CompleteFreeSpinsSharing() { }
        public CompleteFreeSpinsSharing(double arg0, int totalFreeSpins, dynamic arg2) { }
        public static dynamic Event { get; set; }
    }
}
