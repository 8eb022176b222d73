/*
 * Formats a game's package file name, so id 381 gives "game381.zip".
 */
namespace BRITEVEX.Machines.Load
{
	public static class GamePackageNameFormatter
	{
		public static string GetPackageName(int gameId)
		{
			return string.Format("game{0}.zip", gameId);
		}
	}
}
