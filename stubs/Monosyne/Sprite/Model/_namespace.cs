// Stand-in written from the program's callers: namespace Monosyne.Sprite.Model is used here but not held by this program.

namespace Monosyne.Sprite.Model
{
}
