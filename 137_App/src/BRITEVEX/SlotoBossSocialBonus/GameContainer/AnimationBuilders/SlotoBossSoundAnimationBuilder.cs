// The program's own SlotoBossSoundAnimationBuilder, held by no file: written from its callers (the action builder starts
// the regular background and subscribes the sound button; the offer popup switches between the regular and the offer
// background as it opens and hides; the summary popup, at the game's end, stops them). Guessed: the objects' names.
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossSoundAnimationBuilder
    {
        public void PlayRegularBackground(IAnimationBuilder builder)
        {
            builder.Sound.StopSound(Objects.OfferBackgroundSound)
                .Sound.PlaySound(Objects.RegularBackgroundSound);
        }

        public void PlayOfferBackground(IAnimationBuilder builder)
        {
            builder.Sound.StopSound(Objects.RegularBackgroundSound)
                .Sound.PlaySound(Objects.OfferBackgroundSound);
        }

        public void StopBackground(IAnimationBuilder builder)
        {
            builder.Sound.StopSound(Objects.RegularBackgroundSound)
                .Sound.StopSound(Objects.OfferBackgroundSound);
        }

        public void SubscribeSoundButton(IAnimationBuilder builder)
        {
            builder.Sound.SubscribeSoundButton(Objects.SoundButton, States.SoundButtonUp, States.SoundButtonDisabled);
        }

        public static class States
        {
            public const string SoundButtonUp = "up";
            public const string SoundButtonDisabled = "dis";
        }

        public static class Objects
        {
            public const string RegularBackgroundSound = "bg_sound";
            public const string OfferBackgroundSound = "offer_bg_sound";
            public const string SoundButton = "sound_btn";

            public static string[] GetAll() => new[] { RegularBackgroundSound, OfferBackgroundSound, SoundButton };
        }
    }
}
