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
		}

		/// <summary>
		/// Whether moves-received popups show; each board type reads it under its own key.
		/// </summary>
		public SettingProperty<bool> IsMovesReceivedPopupEnabled { get; protected set; }
	}
}
