// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IconTextDto is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class IconTextDto
    {
        public IconTextDto() { }
        public IconTextDto(dynamic icon, string text) { }
    }
}
