/*
 * Holds the fixed values the Medusa slot shares. These are icon ids and their ranges, blink and
 * animation timings, the capture frame position, the range of reels that may anticipate, scene and
 * sound node names, and the icon comparer setup. Names containing {0} are format templates with a
 * single placeholder.
 */
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
	class MedusaConstants
	{
		public const int ScatterIcon = 1;
		public const int WildIcon = 2;
		public const int LowestRegularIcon = 3;
		public const int HighestRegularIcon = 12;
		/// <summary>
		/// Frozen icons 13 to 15 sit just above the regular range of 3 to 12. SlotComponents374
		/// passes these same three values as the free spin icon sound indexes.
		/// </summary>
		public const int LowestFrozenIcon = 13;
		public const int HighestFrozenIcon = 15;
		public const int WinLineBlinksForWild = 3;
		public const int WinLineBlinkDurationForWild = 500;
		/// <summary>
		/// This shares the value 12 with HighestRegularIcon, so the frozen Medusa icon id lies
		/// inside the regular range and not in the 13 to 15 frozen range.
		/// </summary>
		public const int FrozenMedusaIcon = 12;
		public const int HighestIcon = 16;
		public const int CaptureFrameReelIndex = 2;
		public const int CaptureFrameLineIndex = 1;
		public const int AnimationDelay = 500;
		public const int FlyDuration = 667;
		public const int LowestReelWithAnticipation = 1;
		public const int HighestReelWithAnticipation = 3;

		public const string CaptureFrame = "capture_frame";
		public const string PinFieldTemplate = "pin_field_{0}";
		public const string TxtWinTemplate = "txt_win_{0}";
		public const string FlyFieldTemplate = "fly_field_{0}";
		public const string SoundWinAll = "sound_win_all";
		public const string MedusaHolder = "medusa_holder";
		public const string FieldTemplate = "field_{0}";
		public const string SoundIconTemplate = "sound_icon_{0}";
		public const string Frozen = "frozen";
		public const string Anim0 = "anim_0";
		public const string Anim1 = "anim_1";
		public const string Anim2 = "anim_2";
		public const string AnimStart = "anim_start";
		public const string AnimFly = "anim_fly";
		public const string RenderEffect1 = "effect_1_render";
		public const string RenderEffect2 = "effect_2_render";
		public const string RenderEffect3 = "render_effect_3";
		public const string AnticipationSoundPattern = "anticipation_sound_0_{0}";
		public const string AnticipationScatterPattern = "anticipator_scatter_{0}";
		public const string MedusaScenePath = "slot/popups/medusaMagic/scene.object";

		/// <summary>
		/// One comparer group holds only the scatter icon. SlotComponents374 builds the icon render
		/// object's GroupIconComparerFactory from this array.
		/// </summary>
		public static readonly GroupsIconComparerInfo[] IconComparerInfos =
		{
			new GroupsIconComparerInfo(new int[] { ScatterIcon }, SimpleIconComparer.CompareIconsYandX)
		};
	}
}
