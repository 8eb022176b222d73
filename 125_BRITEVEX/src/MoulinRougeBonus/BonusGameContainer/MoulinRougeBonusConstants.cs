using System;
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer
{
	/// <summary>
	/// Moulin Rouge specific bonus constants.
	/// </summary>
	public class MoulinRougeBonusConstants
	{
		/// <summary>
		/// Tag that marks the assets of this bonus. Every scene and sound name below belongs under
		/// it.
		/// </summary>
		public const string AssetTag = "moulin_rouge_bonus";

		/// <summary>
		/// Id of the holder node the bonus scene is attached to. It must exist in the host game's
		/// scene.
		/// </summary>
		public const string BonusGameHolderId = "FeatureTopMostHolder";

		/// <summary>
		/// Numeric id of this bonus game. It must match the id the server uses for this game.
		/// </summary>
		public const int BonusGameId = 3;

		#region animation properties

		/// <summary>
		/// Sets amount.
		/// </summary>
		public const int SetAmount = 5;

		/// <summary>
		/// Amount of wheel sectors.
		/// </summary>
		public const int WheelSectorAmount = 12;

		/// <summary>
		/// Maximum multiplier steps.
		/// </summary>
		public const int MaxMultiplierSteps = 3;

		/// <summary>
		/// Fly items time.
		/// </summary>
		public const int FlyItemsTime = 500;

		/// <summary>
		/// Delay between wheels spins.
		/// </summary>
		public const int DelayBetweenWheels = 400;

		/// <summary>
		/// Delay between wheels stops.
		/// </summary>
		public const int DelayBetweenStopWheels = 300;

		/// <summary>
		/// Delay before finish popup.
		/// </summary>
		public const int DelayBeforeFinishPopup = 3000;

		/// <summary>
		/// Base wheel rotation time for the 12 sector wheel.
		/// </summary>
		public const float BaseWheelRotationTime = 1000f;

		#endregion

		#region hierarchy popup properties

		/// <summary>
		/// Bonus main container.
		/// </summary>
		public const string BonusMainElement = "main";

		/// <summary>
		/// Title.
		/// </summary>
		public const string TitleId = "txt_touch_anywhere";

		/// <summary>
		/// Average bet count.
		/// </summary>
		public const string AverageBetId = "average_bet";

		/// <summary>
		/// Average bet label.
		/// </summary>
		public const string AverageBetLabelId = "average_bet_label";

		/// <summary>
		/// Bet state.
		/// </summary>
		public const string BetStateId = "bet";

		/// <summary>
		/// Total multiplier.
		/// </summary>
		public const string TotalMultiplierId = "total_multiplier";

		/// <summary>
		/// Touch overlay.
		/// </summary>
		public const string TouchOverlayId = "btn_touch";

		/// <summary>
		/// Wheel pointer id.
		/// </summary>
		public const string WheelPointersId = "point";

		/// <summary>
		/// Start popup id.
		/// </summary>
		public const string StartPopupId = "start_popup";

		/// <summary>
		/// End popup id.
		/// </summary>
		public const string EndPopupId = "end_popup";

		/// <summary>
		/// Ticket id.
		/// </summary>
		public const string TicketId = "first_visit_ticket";

		/// <summary>
		/// Start button.
		/// </summary>
		public const string StartButtonId = "btn_start";

		/// <summary>
		/// Back to game button.
		/// </summary>
		public const string BackToGameButtonId = "btn_backToGame";

		/// <summary>
		/// Total prize.
		/// </summary>
		public const string TotalPrizeId = "total_prize";

		#endregion

		#region animation states

		/// <summary>
		/// Pin button animation up state.
		/// </summary>
		public const string AnimUpStateId = "anim_up";

		/// <summary>
		/// Pin button animation down state.
		/// </summary>
		public const string AnimDownStateId = "anim_down";

		/// <summary>
		/// Pin button static down state.
		/// </summary>
		public const string StaticDownStateId = "static_down";

		/// <summary>
		/// Win multiplier state.
		/// </summary>
		public const string WinMultiplierStateId = "win";

		/// <summary>
		/// Win state.
		/// </summary>
		public const string WinStateId = "win_1";

		/// <summary>
		/// Win all state.
		/// </summary>
		public const string WinAllStateId = "win_all";

		/// <summary>
		/// Bonus wheel shine state name.
		/// </summary>
		public const string ShineStateId = "shine";

		#endregion

		#region animation wheel node names

		/// <summary>
		/// First node (wheel) in hierarchy.
		/// </summary>
		public const string FirstWheelId = "item_0";

		/// <summary>
		/// Second node (wheel) in hierarchy.
		/// </summary>
		public const string SecondWheelId = "item_1";

		/// <summary>
		/// Third node (wheel) in hierarchy.
		/// </summary>
		public const string ThirdWheelId = "item_2";

		/// <summary>
		/// The pin center id pattern.
		/// {0} will be 0 - 2 number (1 - 3 logical number).
		/// </summary>
		public const string PinCenterPattern = "pin_center_{0}";

		/// <summary>
		/// The multiplier id pattern.
		/// {0} will be 0 - 4 number (1 - 5 logical number).
		/// </summary>
		public const string MultiplierPattern = "multiplier_{0}";

		/// <summary>
		/// Lightning id pattern.
		/// {0} will be 0 - 4 number (1 - 5 logical number).
		/// </summary>
		public const string LightningPattern = "lightning_{0}";

		/// <summary>
		/// Progress id pattern. {0} - set id, {1} - progress step id.
		/// </summary>
		public const string WinProgressPattern = "progress_{0}_{1}";

		/// <summary>
		/// Progress 0 (first) pattern. {0} - set id.
		/// </summary>
		public const string WinProgressPattern0 = "progress_{0}_0";

		/// <summary>
		/// Progress 1 (second) pattern. {0} - set id.
		/// </summary>
		public const string WinProgressPattern1 = "progress_{0}_1";

		/// <summary>
		/// Progress 2 (third/last) pattern. {0} - set id.
		/// </summary>
		public const string WinProgressPattern2 = "progress_{0}_2";

		/// <summary>
		/// Purple win item pattern id.
		/// </summary>
		public const string PurpleWinItemPattern = "fly_win_purple{0}";

		/// <summary>
		/// Red win item pattern id.
		/// </summary>
		public const string RedWinItemPattern = "fly_win_red{0}";

		/// <summary>
		/// Gold win item pattern id.
		/// </summary>
		public const string GoldWinItemPattern = "fly_win_gold{0}";

		/// <summary>
		/// Blue win item pattern id.
		/// </summary>
		public const string BlueWinItemPattern = "fly_win_blue{0}";

		/// <summary>
		/// Green win item pattern id.
		/// </summary>
		public const string GreenWinItemPattern = "fly_win_green{0}";

		#endregion

		#region sound and voice overs

		/// <summary>
		/// Voice overs amount on start popup.
		/// </summary>
		public const int StartVoiceOversAmount = 8;

		/// <summary>
		/// Voice overs amount in in-game.
		/// </summary>
		public const int InGameVoiceOversAmount = 10;

		/// <summary>
		/// Delay before voice over timer.
		/// </summary>
		public const int DelayBeforeVo = 100;

		/// <summary>
		/// Start voice overs random set.
		/// </summary>
		public const string StartVoiceOvers = "sound_randomSet_0";

		/// <summary>
		/// In game voice overs random set.
		/// </summary>
		public const string InGameVoiceOvers = "sound_randomSet_1";

		/// <summary>
		/// Voice over counter pattern. {0} counter number.
		/// </summary>
		public const string VoiceOversTimerPattern = "timer_{0}";

		/// <summary>
		/// Voice over counter state name pattern.
		/// </summary>
		public const string VoiceOversTimerStatePattern = "timer_";

		/// <summary>
		/// Background sound.
		/// </summary>
		public const string BgSound = "sound_background";

		/// <summary>
		/// Wheel spin sound.
		/// </summary>
		public const string WheelSpinSound = "sound_wheelSpin";

		/// <summary>
		/// Multiplier update sound.
		/// </summary>
		public const string MultiplierUpdateSound = "sound_multiplierUpdate";

		/// <summary>
		/// Multiplier counter filled sound.
		/// </summary>
		public const string MultiplierCounterSound = "multiplier_counter_filled";

		/// <summary>
		/// Item fly sound.
		/// </summary>
		public const string ItemFlySound = "sound_item_fly";

		/// <summary>
		/// Item land sound.
		/// </summary>
		public const string ItemLandSound = "sound_win_item_landing";

		/// <summary>
		/// Ticker sound.
		/// </summary>
		public const string TickerSound = "sound_ticker";

		/// <summary>
		/// Counter filled sound.
		/// </summary>
		public const string CounterFilledSound = "sound_counter_filled";

		#endregion

		#region resource path & names

		/// <summary>
		/// In-game bonus path.
		/// </summary>
		public const string BonusResourcePath = "MultiWheel/MoulinRouge/game/scene@.object";

		/// <summary>
		/// Start popup path.
		/// </summary>
		public const string StartPopupResourcePath = "MultiWheel/MoulinRouge/game/scene_start@.object";

		/// <summary>
		/// End popup path.
		/// </summary>
		public const string EndPopupResourcePath = "MultiWheel/MoulinRouge/game/scene_end@.object";

		/// <summary>
		/// Public keys for the static backgrounds of the start, main and end scenes. Each one maps
		/// to the node named BgStatic inside its own scene file.
		/// </summary>
		public const string StartBgStatic = "start_bg_static";
		public const string MainBgStatic = "main_bg_static";
		public const string EndBgStatic = "end_bg_static";
		public const string BgStatic = "bg_static";

		/// <summary>
		/// Public keys for the dynamic backgrounds. They follow the same scheme as the static ones,
		/// but point at the node named BgDynamic.
		/// </summary>
		public const string StartBgDynamic = "start_bg_dynamic";
		public const string MainBgDynamic = "main_bg_dynamic";
		public const string EndBgDynamic = "end_bg_dynamic";
		public const string BgDynamic = "bg_dynamic";

		#endregion

		/// <summary>
		/// Win sector wheel pattern array. Uses for resource loading.
		/// </summary>
		public static string[] WinItemPatterns = new string[]
		{
			GoldWinItemPattern,
			RedWinItemPattern,
			BlueWinItemPattern,
			PurpleWinItemPattern,
			GreenWinItemPattern
		};

		/// <summary>
		/// Wheel sector count.
		/// </summary>
		private const int WheelSectorCount = WheelSectorAmount;

		/// <summary>
		/// All three scene files of the bonus. Every ObjectPath in the mapping below points into
		/// one of these paths, so a scene added here also needs its entries there.
		/// </summary>
		public static string[] BonusResourcePaths = new string[]
		{
			BonusResourcePath,
			StartPopupResourcePath,
			EndPopupResourcePath
		};

		/// <summary>
		/// Maps each logical id to a scene file and a node name inside it. The key and the node
		/// name usually match, but the background keys do not: each scene reuses the same node name
		/// and is told apart only by its key. The "[0..N]" entries cover indexed node families,
		/// such as pin_center_[0..2] for three wheels and multiplier_[0..4] for five sets. Their
		/// ranges must stay in line with WheelSectorAmount, SetAmount and the pattern docs.
		/// </summary>
		public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>
		{
			{StartPopupId, new ObjectPath(StartPopupResourcePath, StartPopupId)},
			{StartBgStatic, new ObjectPath(StartPopupResourcePath, BgStatic)},
			{MainBgStatic, new ObjectPath(BonusResourcePath, BgStatic)},
			{EndBgStatic, new ObjectPath(EndPopupResourcePath, BgStatic)},
			{StartBgDynamic, new ObjectPath(StartPopupResourcePath, BgDynamic)},
			{MainBgDynamic, new ObjectPath(BonusResourcePath, BgDynamic)},
			{EndBgDynamic, new ObjectPath(EndPopupResourcePath, BgDynamic)},
			{StartButtonId, new ObjectPath(StartPopupResourcePath, StartButtonId)},
			{EndPopupId, new ObjectPath(EndPopupResourcePath, EndPopupId)},
			{TicketId, new ObjectPath(EndPopupResourcePath, TicketId)},
			{BackToGameButtonId, new ObjectPath(EndPopupResourcePath, BackToGameButtonId)},
			{"txt_totalWin", new ObjectPath(EndPopupResourcePath, "txt_totalWin")},
			{"formula_txt", new ObjectPath(EndPopupResourcePath, "formula_txt")},
			{TotalPrizeId, new ObjectPath(EndPopupResourcePath, TotalPrizeId)},
			{BonusMainElement, new ObjectPath(BonusResourcePath, BonusMainElement)},
			{TitleId, new ObjectPath(BonusResourcePath, TitleId)},
			{AverageBetId, new ObjectPath(BonusResourcePath, AverageBetId)},
			{AverageBetLabelId, new ObjectPath(BonusResourcePath, AverageBetLabelId)},
			{TotalMultiplierId, new ObjectPath(BonusResourcePath, TotalMultiplierId)},
			{TouchOverlayId, new ObjectPath(BonusResourcePath, TouchOverlayId)},
			{WheelPointersId, new ObjectPath(BonusResourcePath, WheelPointersId)},
			{FirstWheelId, new ObjectPath(BonusResourcePath, FirstWheelId)},
			{SecondWheelId, new ObjectPath(BonusResourcePath, SecondWheelId)},
			{ThirdWheelId, new ObjectPath(BonusResourcePath, ThirdWheelId)},
			{"btn_moreInfo", new ObjectPath(BonusResourcePath, "btn_moreInfo")},
			{"btn_close", new ObjectPath(BonusResourcePath, "btn_close")},
			{"helpPage", new ObjectPath(BonusResourcePath, "helpPage")},
			{BgSound, new ObjectPath(BonusResourcePath, BgSound)},
			{WheelSpinSound, new ObjectPath(BonusResourcePath, WheelSpinSound)},
			{MultiplierUpdateSound, new ObjectPath(BonusResourcePath, MultiplierUpdateSound)},
			{MultiplierCounterSound, new ObjectPath(BonusResourcePath, MultiplierCounterSound)},
			{ItemFlySound, new ObjectPath(BonusResourcePath, ItemFlySound)},
			{ItemLandSound, new ObjectPath(BonusResourcePath, ItemLandSound)},
			{TickerSound, new ObjectPath(BonusResourcePath, TickerSound)},
			{CounterFilledSound, new ObjectPath(BonusResourcePath, CounterFilledSound)},
			{StartVoiceOvers, new ObjectPath(BonusResourcePath, StartVoiceOvers)},
			{InGameVoiceOvers, new ObjectPath(BonusResourcePath, InGameVoiceOvers)},
			{string.Format(PinCenterPattern,"[0..2]"), new ObjectPath(BonusResourcePath, string.Format(PinCenterPattern, "[0..2]"))},
			{string.Format(MultiplierPattern,"[0..4]"), new ObjectPath(BonusResourcePath, string.Format(MultiplierPattern, "[0..4]"))},
			{string.Format(LightningPattern,"[0..4]"), new ObjectPath(BonusResourcePath, string.Format(LightningPattern, "[0..4]"))},
			{string.Format(PurpleWinItemPattern,"[0..2]"), new ObjectPath(BonusResourcePath, string.Format(PurpleWinItemPattern, "[0..2]"))},
			{string.Format(RedWinItemPattern,"[0..2]"), new ObjectPath(BonusResourcePath, string.Format(RedWinItemPattern, "[0..2]"))},
			{string.Format(GoldWinItemPattern,"[0..2]"), new ObjectPath(BonusResourcePath, string.Format(GoldWinItemPattern, "[0..2]"))},
			{string.Format(BlueWinItemPattern,"[0..2]"), new ObjectPath(BonusResourcePath, string.Format(BlueWinItemPattern, "[0..2]"))},
			{string.Format(GreenWinItemPattern,"[0..2]"), new ObjectPath(BonusResourcePath, string.Format(GreenWinItemPattern, "[0..2]"))},
			{string.Format(WinProgressPattern0,"[0..4]"), new ObjectPath(BonusResourcePath, string.Format(WinProgressPattern0, "[0..4]"))},
			{string.Format(WinProgressPattern1,"[0..4]"), new ObjectPath(BonusResourcePath, string.Format(WinProgressPattern1, "[0..4]"))},
			{string.Format(WinProgressPattern2,"[0..4]"), new ObjectPath(BonusResourcePath, string.Format(WinProgressPattern2, "[0..4]"))}
		};

		/// <summary>
		/// One rotation factory per wheel, keyed by the wheel node id. Each one uses 12 sectors,
		/// BaseWheelRotationTime and DelayBetweenStopWheels. The three entries differ only in the
		/// eighth argument (1, 2 and 3), so a change meant for all wheels must be made in all
		/// three.
		/// </summary>
		public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
		{
			//first wheel constant values
			{
				FirstWheelId,
				new SectorWheelRotationAnimationFactory(
					FirstWheelId,
					WheelSectorCount,
					true,
					BaseWheelRotationTime,
					DelayBetweenStopWheels,
					0.5f,
					3f,
					1f,
					10f,
					true,
					0f,
					0f,
					false,
					"")
			},
			//second wheel constant values
			{
				SecondWheelId,
				new SectorWheelRotationAnimationFactory(
					SecondWheelId,
					WheelSectorCount,
					true,
					BaseWheelRotationTime,
					DelayBetweenStopWheels,
					0.5f,
					3f,
					2f,
					10f,
					true,
					0f,
					0f,
					false,
					"")
			},
			//third wheel constant values
			{
				ThirdWheelId,
				new SectorWheelRotationAnimationFactory(
					ThirdWheelId,
					WheelSectorCount,
					true,
					BaseWheelRotationTime,
					DelayBetweenStopWheels,
					0.5f,
					3f,
					3f,
					10f,
					true,
					0f,
					0f,
					false,
					"")
			},
		};
	}
}
