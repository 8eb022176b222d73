/*
 * Names the scene objects, states, sounds, timings and events that the dice bonus uses, and maps
 * each logical id to an object in the bonus scene resource. The action builder refers to
 * everything by these ids. The component parses ResourceMapping once when it registers the bonus,
 * so an id used in an animation needs an entry here to reach a scene object.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus
{
    public class DiceBonusGameConstants
    {
        public const string GameId = "game";
        public const string GrandJackotId = "grandJackpot";
        /// <summary>
        /// StartButtonId names the button that BuildStartAnimation waits on before entering the
        /// in-game state.
        /// </summary>
        public const string StartButtonId = "btn_back";
        public const string TotalWinTxtId = "txt_totalWin";
        public const string TotalWinId = "total_win_anim";
        public const string ScaleMeterId = "small_win_anim";
        public const string DefaultState = "default";
        public const string GrandJackpotTxtId = "txt_grandJackpot";
        public const string TitleId = "txt_title";
        /// <summary>
        /// These are the dice face states: the _1 states are the winning faces and the _0 states
        /// the losing ones, chosen from the Winning flag.
        /// </summary>
        public const string StaticWinState = "static_1";
        public const string StaticLoseState = "static_0";
        public const string StaticState = "static";
        public const string AnimWinState = "anim_win";
        public const string AnimLoseState = "anim_lose";
        public const int DiceRollDelay = 200;
        /// <summary>
        /// Multiplied by the number of positions the scale meter moves to get the progress bar move
        /// value.
        /// </summary>
        public const int ScaleMeterStepDuration = 200;
        /// <summary>
        /// Length of the total win count-up in the play-again sequence.
        /// </summary>
        public const int TotalWinTxtAnimationDuration = 1000;
        /// <summary>
        /// Pause between resetting the total win and title and playing the play-again sound.
        /// </summary>
        public const int AfterWinDelay = 1000;
        /// <summary>
        /// Pause after the play-again die settles on a loss, before the bonus-end popup is
        /// requested.
        /// </summary>
        public const int BeforeEndPopuprDelay = 2000;
        /// <summary>
        /// Matches the literal 8 the component passes to the data builder and the 0..7 ranges in
        /// ResourceMapping.
        /// </summary>
        public const int DiceCount = 8;
        public const string PlayAgainDiceId = "item_play_again";
        public const string PlayAgainDialogId = "play_again";
        /// <summary>
        /// Matches the button pattern that the component passes literally to the input processor.
        /// </summary>
        public const string RollButtonIdPattern = "btn_item_{0}";
        public const string InGameState = "ingame";
        public const string ShowState = "show";
        public const string HideState = "hide";
        public const string IntroState = "intro";
        public const string AnimState = "anim";
        public const string ScaleMeterProgressId = "progress";
        /// <summary>
        /// Title states come in pairs: txt_0 and hide_0 for a first click, and txt_1 and hide_1
        /// when continuing.
        /// </summary>
        public const string Hide0State = "hide_0";
        public const string Hide1State = "hide_1";
        public const string Txt0State = "txt_0";
        public const string Txt1State = "txt_1";
        public const string ScaleMeterAnimId = "progres_anim";
        public const string RootId = "root";

        public const string SoundTotalWinId = "total_win_sound";
        public const string SoundJackpotWinId = "jackpot_sound";
        public const string SoundProgressStepId = "progress_sound";
        public const string SoundDiceRollingWinId = "dice_rolling_win";
        public const string SoundDiceRollingId = "dice_rolling_sound";
        public const string SoundPlayAgainId = "play_again_sound";
        public const string SoundBgId = "sound_bg";

        public const string BonusResourcePath = "bonus/round0/scene@.object";
        public const string BonusWinPopupPath = "bonus/win/scene.object";
        public const string ShowWinPopupEventId = "ShowWinPopupEvent";

        /// <summary>
        /// Several keys point at scene objects with other names, e.g. GrandJackpotTxtId at txt_8
        /// and TitleId at txt_roll. The bracketed-range keys cover the dice_{id} and
        /// txt_scaleMeter_{i} names built at runtime, and ResourceMappingUtils.ParseDictionary
        /// handles their expansion.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceMapping = new Dictionary<string, ObjectPath>()
        {
            {GameId, new ObjectPath(BonusResourcePath, "game")},
            {StartButtonId, new ObjectPath(BonusResourcePath, "btn_back")},
            {TotalWinTxtId, new ObjectPath(BonusResourcePath, "txt_totalWin")},
            {ScaleMeterId, new ObjectPath(BonusResourcePath, "small_win_anim")},
            {GrandJackpotTxtId, new ObjectPath(BonusResourcePath, "txt_8")},
            {TitleId, new ObjectPath(BonusResourcePath, "txt_roll")},
            {GrandJackotId, new ObjectPath(BonusResourcePath, "anim_jp")},
            {TotalWinId, new ObjectPath(BonusResourcePath, "total_win_anim")},
            {PlayAgainDiceId , new ObjectPath(BonusResourcePath, "item_play_again")},
            {PlayAgainDialogId , new ObjectPath(BonusResourcePath, "play_again")},
            {ScaleMeterAnimId , new ObjectPath(BonusResourcePath, "progres_anim")},
            {SoundTotalWinId , new ObjectPath(BonusResourcePath, "total_win_sound")},
            {SoundJackpotWinId , new ObjectPath(BonusResourcePath, "jackpot_sound")},
            {SoundProgressStepId , new ObjectPath(BonusResourcePath, "progress_sound")},
            {SoundDiceRollingWinId , new ObjectPath(BonusResourcePath, "dice_rolling_win")},
            {SoundDiceRollingId , new ObjectPath(BonusResourcePath, "dice_rolling_sound")},
            {SoundPlayAgainId , new ObjectPath(BonusResourcePath, "play_again_sound")},
            {SoundBgId , new ObjectPath(BonusResourcePath, "sound_bg")},
            {RootId, new ObjectPath(BonusResourcePath, "root")},

            { "dice_[0..7]", new ObjectPath(BonusResourcePath, "dice_[0..7]") },
            { "progress", new ObjectPath(BonusResourcePath, "progress") },
            { "txt_scaleMeter_[0..7]", new ObjectPath(BonusResourcePath, "txt_[0..7]") }
        };
    }
}
