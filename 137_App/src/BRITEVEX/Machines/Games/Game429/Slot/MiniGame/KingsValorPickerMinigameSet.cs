// Stand-in: machine 429's own picker minigames are not in the tree; each is the plain picker of the id given (the
// choose-free-spins view of the scatter mini-game scene its neighbours use, plain data, nothing played).
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game429.Slot.MiniGame
{
    public class KingsValorPickerMinigameSet : DefaultPickerMinigameSet
    {
        public KingsValorPickerMinigameSet(int minigameId)
            : base(minigameId,
                new ChoiceTypeFreeSpinsMinigameViewHolder("slot/popups/scatter/miniGameV3/scene.object"),
                new DefaultPickerMinigameDataBuilder(new EmptyMinigameStartDataBuilder(), new ChoiceTypeFreeSpinsMinigameResponseDataBuilder()),
                new DefaultPickerMinigameActionSource(new ChoiceTypeFreeSpinsMinigameStartAnimationBuilder(), new EmptyMinigameClickAnimationBuilder(),
                    new ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(0, false)))
        {
        }
    }
}
