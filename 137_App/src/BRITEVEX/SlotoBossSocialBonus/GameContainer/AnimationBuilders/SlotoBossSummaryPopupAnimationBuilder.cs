// The program's own SlotoBossSummaryPopupAnimationBuilder, held by no file: written from its callers (the action builder
// shows it on the step that ends the game, before the bonus is finished; it is built with the sound and offer popup
// builders). It closes the offer popup and its boss's idle loop, stops the background and shows the player's final
// multiplier (the room's view, which has no player of its own, shows the popup without it). Guessed: the objects' and
// states' names.
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossSummaryPopupAnimationBuilder : SlotoBossAnimationBuilderBase
    {
        private readonly SlotoBossSoundAnimationBuilder _sound;
        private readonly SlotoBossOfferPopupAnimationBuilder _offerPopup;
        private readonly bool _inRoom;

        public SlotoBossSummaryPopupAnimationBuilder(SlotoBossSoundAnimationBuilder sound, SlotoBossOfferPopupAnimationBuilder offerPopup, bool inRoom)
        {
            _sound = sound;
            _offerPopup = offerPopup;
            _inRoom = inRoom;
        }

        public void ShowPopup(SlotoBossData data, IAnimationBuilder builder)
        {
            _offerPopup.StopWolfIdleSound(builder);
            _offerPopup.HideOfferPopup(builder);
            _sound.StopBackground(builder);
            if (!_inRoom && data.CurrentPlayer != null)
            {
                builder.Text.ChangeText(Objects.MultiplierTxt, MultiplierFormatter.Format(data.CurrentPlayer.Multiplier));
            }

            builder.Sound.PlaySound(Objects.SummarySound, false)
                .State.WaitState(Objects.SummaryPopup, States.Show);
        }

        public static class States
        {
            public const string Show = "show";
        }

        public static class Objects
        {
            public const string SummaryPopup = "summary_pop_up";
            public const string MultiplierTxt = "summary_pop_up/multiplier_txt";
            public const string SummarySound = "summary_sound";

            public static string[] GetAll() => new[] { SummaryPopup, MultiplierTxt, SummarySound };
        }
    }
}
