/*
 * Scene path, node ids and state names for the wheel bonus round scene, each id listed with the
 * states the round switches it between.
 */
namespace BRITEVEX.Machines.Slots.Games.Game357.MiniGame
{
	public class Constants
	{
		/// <summary>
		/// WheelsRound.ScenePath repeats this literal instead of referring to it, so the two must
		/// be kept the same.
		/// </summary>
		public const string RoundScene_Path = "bonus/round/scene.object";
		public const string RoundScene_BonusWinSound_Id = "bonus_win_sound";
		public const string RoundScene_BonusWinSound_Default_State = "default";
		public const string RoundScene_BonusWinSound_On_State = "on";
		public const string RoundScene_SpinSound_Id = "spin_sound";
		public const string RoundScene_SpinSound_Default_State = "default";
		public const string RoundScene_SpinSound_On_State = "on";

		public const string RoundScene_WinAnimation_Id = "win_animation";
		public const string RoundScene_WinAnimation_Default_State = "default";
		public const string RoundScene_WinAnimation_Win_State = "win";

		public const string RoundScene_Spin_Id = "spin";
		public const string RoundScene_Spin_Up_State = "up";
		public const string RoundScene_Spin_Dis_State = "dis";

		/// <summary>
		/// This node is moved to its hide state in Prepare when an outer sector is already known,
		/// and after each spin that is followed by a re-spin.
		/// </summary>
		public const string RoundScene_WheelSmall_Sector5_Id = "sector5";
		public const string RoundScene_WheelSmall_Sector5_Default_State = "default";
		public const string RoundScene_WheelSmall_Sector5_Hide_State = "hide";

		public const string RoundScene_WheelSmall_Id = "wheel_small";
		public const string RoundScene_WheelSmall_Static_State = "static";
		public const string RoundScene_WheelSmall_Appear_State = "appear";

		public const string RoundScene_WheelBig_WheelStates_Id = "wheel_states";
		/// <summary>
		/// Filled with the start RoundId, so round 2 selects the state "default2" on the
		/// wheel_states node.
		/// </summary>
		public const string RoundScene_WheelBig_WheelStates_Default_State_Pattern = "default{0}";

		public const string RoundScene_WheelBig_Id = "wheel_big";
		public const string RoundScene_WheelBig_Static_State = "static";
		public const string RoundScene_WheelBig_Appear_State = "appear";

		public const string RoundScene_DisAnimation_Id = "dis_animation";
		public const string RoundScene_DisAnimation_Default_State = "default";
		public const string RoundScene_DisAnimation_Hide_State = "hide";
		public const string RoundScene_DisAnimation_HideStatic_State = "hide_static";
	}
}
