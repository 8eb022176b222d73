/*
 * One card for display. As the service fills it, Suit is the lowercased part of the name after the
 * underscore and Owner is either player or banker.
 */
namespace BRITEVEX.Baccarat.Model
{
	public class CardModel
	{
		public readonly int Value;
		public readonly string Suit;
		public readonly string Owner;
		public readonly CardType Type;

		public CardModel(int value, string suit, string owner, CardType type)
		{
			Value = value;
			Suit = suit;
			Owner = owner;
			Type = type;
		}
	}
}
