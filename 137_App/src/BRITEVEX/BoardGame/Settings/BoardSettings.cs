using SF.Common.Settings;

namespace BRITEVEX.BoardGame.Settings
{
	/// <summary>
	/// The player's stored board settings; a board type's settings set their own keys.
	/// </summary>
	public class BoardSettings
	{
		public BoardSettings(UserSettingsProvider provider)
		{
			IsBoardInDebugMode = provider.GetProperty<bool>("BoardInDebugMode");
		}

		/// <summary>
		/// The stage (board) the player is on, as the board screen last loaded it.
		/// </summary>
		public int CurrentBoardStage { get; set; }

		/// <summary>
		/// Whether the board screen draws its cells' numbers over the board (a developer's setting).
		/// </summary>
		public SettingProperty<bool> IsBoardInDebugMode { get; }

		/// <summary>
		/// Whether moves-received popups show; each board type reads it under its own key.
		/// </summary>
		public SettingProperty<bool> IsMovesReceivedPopupEnabled { get; protected set; }
	}
}
