/*
 * Collects the fixed values the Game364 slot code shares: a popup scene path, UI element ids, a
 * state-name pattern, icon and jackpot ids, and free-spin and multiplier counts.
 */
namespace BRITEVEX.Machines.Slots.Games.Game364.Slot
{
	public class RapidFireConstants
	{
		public const string ReelsJackpotWinPopupPath = "slot/popups/jackpotWin/scene.object";

		public static readonly int[] SoundlessIcons = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 };

		public const string TxtFsMultiplierId = "txt_fsMultiplier";
		public const string FsWinId = "fsWin";

		public const string FsStatePattern = "fs{0}";
		public const string Win1State = "win1";

		public const int AdditionalFreeSpinsFromWild = 5;

		public const int RapidFireJackpotIconId = 2;

		public const int RegularSpinMultiplier = 1;

		public static readonly int[] AllJackpotIds = { 0, 1, 2, 3, 4, 5, 6 };

		/// <summary>
		/// A subset of AllJackpotIds, handed to MultiplierReelsJackpotModelInfoFactory by both
		/// SlotComponents364 and RapidFireJackpotFeatureSet.
		/// </summary>
		public static readonly int[] InvisibleJackpotIds = { 0, 1 };
	}
}
