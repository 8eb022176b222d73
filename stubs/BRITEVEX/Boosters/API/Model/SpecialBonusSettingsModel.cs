// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.SpecialBonusSettingsModel is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial class SpecialBonusSettingsModel
    {
        public virtual dynamic SpecialBonusValue { get; set; }
    }
}
