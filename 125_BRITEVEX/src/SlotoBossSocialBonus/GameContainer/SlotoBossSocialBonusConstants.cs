/*
 * Collects the ids, scene paths and lookup tables shared by the models and builders: item ids,
 * vault and level limits, the scene-object mapping and the booster name table.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer {
	public static class SlotoBossSocialBonusConstants {
		public const string InGameSceneObjectPath = "SocialLiftModule/Bonus/game/game_2/scene@.object";
		public const string InRoomSceneObjectPath = "SocialLiftModule/Bonus/game/game_2/bonusGameRoom.object";

		public const string MainContainerId = "game";

		/// <summary>
		/// Choice ids start at 24, right after the vault ids 0 to 23. Checks such as SelectedItem
		/// &gt;= TakeItItemId therefore separate choices from vault picks.
		/// </summary>
		public const int TakeItItemId = 24;
		public const int LeaveItItemId = 25;

		public const int KeepItemId = 26;
		public const int TradeItemId = 27;
		
		public const int AutoClickItemId = 28;
		public const int VaultsCount = 24;
		public const int LastLevelIndex = 6;

		/// <summary>
		/// Each object id from the main container and the animation builders maps to an ObjectPath
		/// under the given scene path. A repeated id would make ToDictionary throw.
		/// </summary>
		public static Dictionary<string, ObjectPath> InGameIdMapping(string sceneObjectPath) =>
			new List<string> {
					MainContainerId
				}.Concat(SlotoBossAutoClickAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossBoostersAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossOfferPopupAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossSoundAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossSummaryPopupAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossTopPanelAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossUserPanelAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossVaultsPickingAnimationBuilder.Objects.GetAll())
				.Concat(SlotoBossTimerAnimationBuilder.Objects.GetAll()).ToDictionary(o => o, o => new ObjectPath(sceneObjectPath, o));
		
		/// <summary>
		/// Every BOOST_ variant maps to Green. Looking up any other string than these keys throws.
		/// </summary>
		public static readonly Dictionary<string, SlotoBossBoosterType> BoosterTypeMap = new Dictionary<string, SlotoBossBoosterType> {
			{"EMPTY", SlotoBossBoosterType.None},
			{"HIGH_AND_LOW", SlotoBossBoosterType.Blue},
			{"BOOST_20", SlotoBossBoosterType.Green},
			{"BOOST_30", SlotoBossBoosterType.Green},
			{"BOOST_50", SlotoBossBoosterType.Green},
			{"BOOST_80", SlotoBossBoosterType.Green},
			{"DOUBLE", SlotoBossBoosterType.Red}
		};
	}
}
