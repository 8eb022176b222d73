// Stand-in written from the program's callers: namespace Monosyne.Scene.V3.Effects is used here (125/LottoBonus imports it) but not held by this program.

namespace Monosyne.Scene.V3.Effects
{
}
