// The program's own SlotoBossTopPanelAnimationBuilder, held by no file: written from its caller (each vault-picking step
// updates it). It shows the level (round) and the picks left of it, as the picker popups do. Guessed: the objects' names,
// and that the room's view (which shows no picker popups either) has no top panel.
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossTopPanelAnimationBuilder
    {
        private readonly bool _inRoom;

        public SlotoBossTopPanelAnimationBuilder(bool inRoom)
        {
            _inRoom = inRoom;
        }

        public void Update(SlotoBossData data, IAnimationBuilder builder)
        {
            if (_inRoom)
            {
                return;
            }

            builder.Text.ChangeText(Objects.RoundTxt, data.Level.ToString())
                .Text.ChangeText(Objects.PicksLeftTxt, data.PicksLeft.ToString());
        }

        public static class Objects
        {
            public const string RoundTxt = "top_panel/round_txt";
            public const string PicksLeftTxt = "top_panel/picks_left_txt";

            public static string[] GetAll() => new[] { RoundTxt, PicksLeftTxt };
        }
    }
}
