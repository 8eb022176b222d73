// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.Sounds.HeroOfOlympusEmotionSoundsComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game434.Slot.Sounds
{
    public partial class HeroOfOlympusEmotionSoundsComponent : global::BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds.PostponedEmotionSoundsComponent
    {
        public HeroOfOlympusEmotionSoundsComponent(Monosyne.Game game, BetManager betManager) : base(game, betManager) { }
    }
}
