/*
 * Collects the fixed numbers, state names, sound names and lookup tables shared by the baccarat
 * UI. Names ending in State are plain strings, while the patterns carry either a {0} placeholder
 * for string.Format or a trailing underscore for appending. The three dictionaries are static
 * readonly, so their references cannot be replaced, though their entries can still be changed at
 * run time. Their indexers throw KeyNotFoundException for missing keys, so CardNumbersMap covers
 * only 0 to 9, CardTimingMap only 0 to 3, and BetKeys only the five button names it maps to bet
 * type strings.
 */
using System.Collections.Generic;

namespace BRITEVEX.Baccarat.UI
{
    /// <summary>
    /// The class is not static and so can be instantiated, but every member is const or static, so
    /// an instance holds nothing.
    /// </summary>
    public class BaccaratUIConstants
    {
        /// <summary>
        /// Count of the cards in case when two cards are added on the start of the round
        /// </summary>
        public const int FirstDealCount = 4;

        /// <summary>
        /// Natural win amount (player's or banker's)
        /// </summary>
        public const int NaturalWinAmount = 8;

        /// <summary>
        /// Idle state appearing delay in milliseconds
        /// </summary>
        public const int IdleStateDelay = 5000;

        /// <summary>
        /// Time before bet timer will disappear
        /// </summary>
        public const int MakeBetDelay = 15000;

        // -=Control states=-

        public const string ShowState = "show";
        public const string DefaultState = "default";
        public const string HideState = "hide";
        public const string OnState = "on";
        public const string OffState = "off";
        public const string WinState = "win";
        public const string ChanceWinState = "chance_on";
        public const string ChanceHideState = "chance_hide";
        public const string WinHideState = "win_hide";
        public const string LoseState = "lose";
        public const string LoseHideState = "lose_hide";
        public const string IntroState = "intro";
        public const string PlayerId = "player";
        public const string CardsId = "cards";

        // -=Transition states names=-

        public const string TransitionState = "transition";
        public const string WinReactionState = "win_reaction";

        // -=Sounds states names=-

        public const string PlayerWinState = "vo_player_wins";
        public const string PlayerWinNaturalState = "vo_player_natural";
        public const string BankerWinState = "vo_banker_wins";
        public const string BankerWinNaturalState = "vo_banker_natural";
        public const string TieWinState = "vo_tie";
        public const string TieWinNaturalState = "vo_natural_baccarat";
        public const string PlaceYourBetsState = "vo_place_your_bets";
        public const string BaccaratWaitingState = "vo_baccarat_tables_are_waiting";
        /// <summary>
        /// The "show_4" prefix of the distribute states and the "cart_4" sound name share the
        /// number 4 with FirstDealCount.
        /// </summary>
        public const string DistributeInState = "show_4_in";
        public const string DistributeIdleState = "show_4_idle_repeat";
        public const string DistributeOutState = "show_4_out";
        public const string DistributeCancelOutState = "show_4_out_2";
        public const string Distribute4SoundState = "cart_4";
        public const string Distribute1SoundState = "cart_1";
        public const string AddCardPlayerState = "additional_card_left";
        public const string AddCardBankerState = "additional_card_right";

        // -=State names pattern=-

        public const string IdleStatePattern = "idle_{0}";
        /// <summary>
        /// Unlike IdleStatePattern this has no placeholder, so string.Format leaves it unchanged
        /// and a name comes only from appending; for example, adding "seven" from CardNumbersMap
        /// gives "vo_player_seven".
        /// </summary>
        public const string PlayerStatePattern = "vo_player_";
        public const string BankerStatePattern = "vo_banker_";
        /// <summary>
        /// Formatted with a number: string.Format(CardStatePattern, 2) gives "card_2".
        /// </summary>
        public const string CardStatePattern = "card_{0}";
        /// <summary>
        /// Show2State and Show3State are fixed names, not patterns, despite their place in this
        /// group.
        /// </summary>
        public const string Show2State = "show_2";
        public const string Show3State = "show_3";
        public const string AnimState = "anim";
        public const string IdleState = "idle";

        public const string GoldWinState = "gold_win";
        public const string CoinReactState = "coin_react";

        // -=Card numbers map=-

        public static readonly Dictionary<int, string> CardNumbersMap = new Dictionary<int, string>
        {
            { 0, "zero" },
            { 1, "one" },
            { 2, "two" },
            { 3, "three" },
            { 4, "four" },
            { 5, "five" },
            { 6, "six" },
            { 7, "seven" },
            { 8, "eight" },
            { 9, "nine" },
        };

        // -=Bet types map=-

        public static readonly Dictionary<string, string> BetKeys = new Dictionary<string, string>
        {
            { "tie_btn", "TIE" },
            { "player_btn", "PLAYER" },
            { "banker_btn", "BANKER" },
            { "player_pair_btn", "PLAYER_PAIR" },
            { "banker_pair_btn", "BANKER_PAIR" },
        };

        // -=Card timing map=-

        public static readonly Dictionary<int, int> CardTimingMap = new Dictionary<int, int>
        {
            { 0, 840 },
            { 1, 425 },
            { 2, 625 },
            { 3, 443 },
        };
    }
}
