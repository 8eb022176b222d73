// Stand-in written from the program's callers: namespace SF.Common.SceneView is used here (125/LottoBonus imports it) but not held by this program.

namespace SF.Common.SceneView
{
}
