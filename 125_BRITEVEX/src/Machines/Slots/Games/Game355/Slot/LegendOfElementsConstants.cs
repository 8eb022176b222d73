/*
 * Constant values for game 355 shared by its slot configuration and its super-stack components:
 * scene paths, node ids, format patterns, a paytable-to-popup icon index map, the reel list and
 * the icon comparer groups. The format strings are filled in elsewhere. The super-stack path takes
 * an icon id, and the size pattern takes a height and a width.
 */
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Events;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot
{
	public class LegendOfElementsConstants
	{
		public const string WelcomeBonusGamePopupPath = "slot/popups/welcomeBonus/scene.object";
		public const int IconBonusIndex = 0;
		public const int AnimalIndex = 0;
		public const int GodIndex = 1;
		public const string GodsIconId = "gods_icon";
		public const string AnimalsIconId = "animals_icon";
		public const int PaytableIconIndexGodFire = 3;
		public const int PaytableIconIndexGodIce = 4;
		public const int PaytableIconIndexGodTunder = 5;
		public const int PaytableIconIndexAnimalHorse = 6;
		public const int PaytableIconIndexAnimalWolf = 7;
		public const int PaytableIconIndexAnimalPanter = 8;
		//Popup icon indexes
		private const int PopupIconIndexGodFire = 0;
		private const int PopupIconIndexGodIce = 1;
		private const int PopupIconIndexGodTunder = 2;
		private const int PopupIconIndexAnimalHorse = 0;
		private const int PopupIconIndexAnimalWolf = 1;
		private const int PopupIconIndexAnimalPanter = 2;
		public const string FrameRtId = "frameRt";
		public const string SuperStackHolderId = "stacked_holder";
		public const string SuperStackPath = "slot/popups/superStack/icon_{0}/scene.object";
		/// <summary>
		/// Filled with the stack height first and the width second, so a stack 3 high and 2 wide
		/// gives "3x2".
		/// </summary>
		public const string SuperStackSize = "{0}x{1}";
		public const int ShowTwinkIconDelay = 250;
		public const int BonusAnticipatorReelNumber = 0;
		public const int LastAnticipationReelNumber = 4;

		/// <summary>
		/// Reel indexes 0 to 5, passed to the per-reel icon model factory.
		/// </summary>
		public static readonly int[] ReelsArray = {0, 1, 2, 3, 4, 5};
		/// <summary>
		/// Paytable indexes 3 to 8 fold onto popup indexes 0 to 2, with gods and animals reusing
		/// the same three, so a popup index alone does not tell the two groups apart.
		/// </summary>
		public static readonly Dictionary<long, int> MapIconPaytableToPopup = new Dictionary<long, int>
		{
			{PaytableIconIndexGodFire, PopupIconIndexGodFire},
			{PaytableIconIndexGodIce, PopupIconIndexGodIce},
			{PaytableIconIndexGodTunder, PopupIconIndexGodTunder},
			{PaytableIconIndexAnimalHorse, PopupIconIndexAnimalHorse},
			{PaytableIconIndexAnimalWolf, PopupIconIndexAnimalWolf},
			{PaytableIconIndexAnimalPanter, PopupIconIndexAnimalPanter}
		};

		public static readonly GroupsIconComparerInfo[] IconComparerInfos =
		{
			new GroupsIconComparerInfo(new int[] { 0 }, SimpleIconComparer.CompareIconsY),
		};
	}
}
