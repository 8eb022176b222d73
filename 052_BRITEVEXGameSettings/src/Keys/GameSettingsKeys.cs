/*
 * Key names for settings groups; Language is also the property the language builder reads.
 */
namespace BRITEVEX.GameSettings.Keys
{
  public static class GameSettingsKeys
  {
    public const string Language = "language";
    public const string Badges = "badges";
  }
}
