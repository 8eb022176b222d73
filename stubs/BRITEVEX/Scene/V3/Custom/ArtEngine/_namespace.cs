// Stand-in written from the program's callers: namespace BRITEVEX.Scene.V3.Custom.ArtEngine is used here (125/LottoBonus imports it) but not held by this program.

namespace BRITEVEX.Scene.V3.Custom.ArtEngine
{
}
