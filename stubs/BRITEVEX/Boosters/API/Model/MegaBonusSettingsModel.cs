// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.MegaBonusSettingsModel is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial class MegaBonusSettingsModel
    {
        public virtual dynamic MaxMegaBonusValue { get; set; }
    }
}
