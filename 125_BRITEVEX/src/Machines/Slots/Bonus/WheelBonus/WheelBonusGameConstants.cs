/*
 * Ids, response keys, lookup maps and resource bindings for the wheel bonus. The const strings
 * name scene elements, animation states, sounds and keys in the server response's
 * additionalValues. ResourceMapping binds each logical id to an element in the single bonus scene
 * file. SectorWheelRotationAnimationProvider holds the rotation factory for the wheel. The static
 * maps refer to consts declared further down, which is fine because const values are fixed at
 * compile time, not during static initialization.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
    public class WheelBonusGameConstants
    {
        /// <summary>
        /// All members are static or const, so an instance created through this public constructor
        /// carries no data.
        /// </summary>
        public WheelBonusGameConstants() { }

        public const string GameTransitionId = "game_transition";
        public const string HideTransitionId = "hide_transition";
        public const string WheelId = "wheel";
        public const string WheelShieldId = "wheel_shield";
        public const string WheelBgId = "wheel_bg";
        public const string BonusMainElement = "main";

        public const string SectorTxtValueId = "txt_value";
        public const string WheelSectorTextTemplate = "item_txt_{0}";
        /// <summary>
        /// Composed from WheelSectorTextTemplate and SectorTxtValueId. Formatting with sector 4
        /// gives "item_txt_4/txt_value".
        /// </summary>
        public const string SetTxtPattern = "item_txt_{0}/txt_value";
        public const string SetFreeSpinsAmountPattern = "item_txt_{0}/free_spins_value";

        public const string WinAnimId = "winGlow";
        public const string WinState = "win";
        public const string MovingState = "moving";

        public const string WheelGoldenState = "golden";
        public const string WheelBgGoldenState = "golden_wheel";

        public const string GoldenJackpotPrefix = "double_";

        public const string SpinAgain = "spin_again";
        public const string SpinAgainState = "spin_again_anim";
		/// <summary>
		/// Keyed by a sector's prize type string. Coin and jackpot sectors share the "multiplier"
		/// state, so only free-spin sectors get a different state.
		/// </summary>
		public static readonly IDictionary<string, string> SectorWinTypeToStateMap = new Dictionary<string, string>()
		{
			{FreeSpinsPrizeId, "freeSpins"},
			{CoinsPrizeId, "multiplier"},
			{JackpotPrizeId, "multiplier"}
		};

		/// <summary>
		/// Keyed by double because a jackpot sector's level comes from WheelBonusPrizeDTO.Value, a
		/// double. For example, a value of 2 gives MajorJackpotId ("major").
		/// </summary>
		public static readonly IDictionary<double, string> JackpotWinTypeToStateMap = new Dictionary<double, string>()
		{
			{0, MiniJackpotId},
			{1, MinorJackpotId},
			{2, MajorJackpotId},
			{3, MegaJackpotId}
		};

		/// <summary>
		/// These type strings must equal the "type" field the server sends per sector. The data
		/// builder compares WonItem.Type against JackpotPrizeId.
		/// </summary>
		public const string JackpotPrizeId = "prizePoolId";
		public const string FreeSpinsPrizeId = "freeSpinsCount";
        public const string CoinsPrizeId = "coins";
		public const string SwordId = "sword";


		public const string GoldenWheelPrizesKey = "goldenWheelPrizes";
		public const string RegularWheelPrizesKey = "regularWheelPrizes";
		public const string AccumulatedFreeSpinsKey = "accumulatedFreeSpins";
		public const string GoldenPicksCountKey = "goldenPicksCount";
		public const string PicksCountKey = "picksCount";

        public const string IdKey = "id";
        public const string ValueKey = "value";
        public const string TypeKey = "type";
        public const string WonItemKey = "wonItemId";
		public const string WinAmountKey = "jackpotWinAmount";

        public const string FsIndicatorId = "fs_indicator";
        /// <summary>
        /// Built by concatenation, so it resolves to "fs_indicator/free_spins_panel_value" and
        /// follows any change to FsIndicatorId.
        /// </summary>
        public const string FsIndicatorValueId = FsIndicatorId + "/free_spins_panel_value";
        public const string TotalWinPanelId = "bottom_panel_txt_value";

        public const string WheelRotationSound = "sound_wheel_rotation";
        public const string SilverWheelSound = "sound_silver_wheel";
        public const string GoldenWheelSound = "sound_golden_wheel";

        /// <summary>
        /// A static field can use BonusResourcePath even though the const is declared after it,
        /// because consts need no runtime initialization. A static readonly value in its place
        /// would still be null here.
        /// </summary>
        public static string[] BonusResourcePaths = new string[] { BonusResourcePath };
        public const string BonusResourcePath = "bonus/round0/scene.object";

		/// <summary>
		/// Keys are the logical ids used by the game code. Each maps to the element of the same
		/// name in the bonus scene file.
		/// </summary>
		public static readonly Dictionary<string, ObjectPath> ResourceMapping = new Dictionary<string, ObjectPath>
        {
            {BonusMainElement, new ObjectPath(BonusResourcePath, BonusMainElement)},

            {WheelId, new ObjectPath(BonusResourcePath, WheelId)},
            {WheelBgId, new ObjectPath(BonusResourcePath, WheelBgId)},
            {WheelShieldId, new ObjectPath(BonusResourcePath, WheelShieldId)},

            {FsIndicatorId, new ObjectPath(BonusResourcePath, FsIndicatorId)},
            {FsIndicatorValueId, new ObjectPath(BonusResourcePath, FsIndicatorValueId)},
            {SectorTxtValueId, new ObjectPath(BonusResourcePath, SectorTxtValueId)},

            {WinAnimId, new ObjectPath(BonusResourcePath, WinAnimId)},

			{SwordId, new ObjectPath(BonusResourcePath, SwordId)},

            {WheelRotationSound, new ObjectPath(BonusResourcePath, WheelRotationSound)},
            {SilverWheelSound, new ObjectPath(BonusResourcePath, SilverWheelSound)},
            {GoldenWheelSound, new ObjectPath(BonusResourcePath, GoldenWheelSound)},

            {SpinAgain, new ObjectPath(BonusResourcePath, SpinAgain)},

			{"bottom_panel_txt_value", new ObjectPath(BonusResourcePath, "bottom_panel_txt_value")},

			{"sound_ticker", new ObjectPath(BonusResourcePath, "sound_ticker")},

			{"item_txt_[0..11]", new ObjectPath(BonusResourcePath, "item_txt_[0..11]")},
			{"item_txt_[0..11]/txt_value", new ObjectPath(BonusResourcePath, "item_txt_[0..11]/txt_value")},
			{"item_txt_[0..11]/free_spins_value", new ObjectPath(BonusResourcePath, "item_txt_[0..11]/free_spins_value")},
        };

        /// <summary>
        /// There is one rotation factory, registered under WheelId, so the wheel element is the
        /// only one with a sector rotation configuration.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider
        = new Dictionary<string, ISectorWheelRotationAnimationFactory>
			{
				{
					WheelId, new SectorWheelRotationAnimationFactory(WheelId, 60,
					true, 3500f, 2000f, 0.36f, 3, 2f, 10f, false, 3f, 0.5f)
				}
        };

		public const string MiniJackpotId = "mini";
		public const string MinorJackpotId = "minor";
		public const string MajorJackpotId = "major";
		public const string MegaJackpotId = "mega";

        /// <summary>
        /// Simple event name handled by WheelBonusGameSlotComponent to play the jackpot indication
        /// reset animation.
        /// </summary>
        public const string ResetJackpotsEvent = "ResetJackpotsEvent";
    }
}
