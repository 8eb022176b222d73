// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.Controllers.JackpotLevelUpSharing is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public partial class JackpotLevelUpSharing
    {
        public JackpotLevelUpSharing() { }
        public JackpotLevelUpSharing(dynamic toLevel, dynamic lastLevelReward) { }
    }
}
