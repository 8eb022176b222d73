/*
 * Collects the ids, sound names, durations and lookup tables the wheel bonus uses. Each object id
 * is a name inside the single scene resource, and ResourceIdMapping pairs each id with its object
 * path in that resource. The sector text ids come from TxtSectorTemplate, and the mapping holds
 * them under one key built from the range text 0..6, which spans the seven sectors of
 * WheelSectorCount. SectorWheelRotationAnimationProvider supplies the rotation animation factory
 * for the wheel object.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;

// ReSharper disable InconsistentNaming
namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer
{
    public class CubsAndJoeysWheelBonusConstants
    {
        public const int BonusGameId = 0;

        public const string BonusResourcePath = "WheelGameModule/CubsAndJoeysWheel/game/scene@.object";

        public static string[] BonusResourcePaths = new[]
        {
            BonusResourcePath
        };

        public const string BonusGameHolderId = "FeatureTopMostHolder";

        //Resource ids
        public const string MainId = "main";

        /// <summary>
        /// The spin button, which the input processor enables and listens to and the click
        /// animation hides.
        /// </summary>
        public const string SpinButtonId = "item_0";
        public const string WheelItemId = "wheel";

        public const string TickerId = "ticker";

        /// <summary>
        /// The response animation waits for this object's win state before counting the currency.
        /// </summary>
        public const string WinSectorId = "win_sector";
        public const string TxtCurrency = "currency_txt";
        /// <summary>
        /// Formatted with a sector id; for example, 2 gives sector_txt_2.
        /// </summary>
        public const string TxtSectorTemplate = "sector_txt_{0}";

        //Constants
        public const int WheelSectorCount = 7;

        //Sounds
        public const string SoundWheelSpin = "sound_wheel_spin";
        public const string SoundWheelStop = "sound_wheel_stop";
        public const string SoundRevealWinAll = "sound_reveal_win_all";
        public const string SoundVoWinAll = "vo_win_all";
        public const string SoundRevealPrize = "sound_reveal_prize";
        public const string SoundVoAnotherSector = "vo_another_sector";
        public const string SoundCurrency = "sound_currency";

        //Durations
        public const int BoosterDelay = 4000;
        /// <summary>
        /// The counting step's delay, while BoosterDelay is the pause after counting before the
        /// main object hides.
        /// </summary>
        public const int CurrencyCountingDelay = 800;

        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                {MainId, new ObjectPath(BonusResourcePath, MainId)},
                {SpinButtonId, new ObjectPath(BonusResourcePath, SpinButtonId)},
                {WheelItemId, new ObjectPath(BonusResourcePath, WheelItemId)},
                {TickerId, new ObjectPath(BonusResourcePath, TickerId)},
                {WinSectorId, new ObjectPath(BonusResourcePath, WinSectorId)},
                {SoundWheelSpin, new ObjectPath(BonusResourcePath, SoundWheelSpin)},
                {SoundWheelStop, new ObjectPath(BonusResourcePath, SoundWheelStop)},
                {SoundRevealWinAll, new ObjectPath(BonusResourcePath, SoundRevealWinAll)},
                {SoundVoWinAll, new ObjectPath(BonusResourcePath, SoundVoWinAll)},
                {SoundRevealPrize, new ObjectPath(BonusResourcePath, SoundRevealPrize)},
                {SoundVoAnotherSector, new ObjectPath(BonusResourcePath, SoundVoAnotherSector)},
                {SoundCurrency, new ObjectPath(BonusResourcePath, SoundCurrency)},
                {string.Format(TxtSectorTemplate, "[0..6]"), new ObjectPath(BonusResourcePath, string.Format(TxtSectorTemplate, "[0..6]"))},
                {TxtCurrency, new ObjectPath(BonusResourcePath, TxtCurrency)}
            };

        /// <summary>
        /// The literal 7 equals WheelSectorCount; change both together so the rotation factory and
        /// the sector labels agree.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory>
            SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
            {
                {WheelItemId, new SectorWheelRotationAnimationFactory(WheelItemId, 7,
                    true)}
            };
    }
}
