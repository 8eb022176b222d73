// Stand-in written from the program's callers: Slot.Sounds.HeroOfOlympusEmotionSoundsComponent is used here but not held by this program.

namespace Slot.Sounds
{
    public partial class HeroOfOlympusEmotionSoundsComponent
    {
    }
}
