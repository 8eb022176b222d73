/*
 * Wire shape of one card; the service splits its name on an underscore.
 */
namespace BRITEVEX.Baccarat.Dto
{
	public class CardDto
	{
		public string name;
		public int score;
	}
}
