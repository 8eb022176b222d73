/*
 * Item type strings for progress map DTOs. Every value is its constant's name written in upper
 * snake case, for example UnfedAnimals is UNFED_ANIMALS, so a new entry that keeps this pattern
 * stays consistent.
 */
namespace BRITEVEX.ProgressMap.Dto
{
	public static class ItemTypeConstants
	{
		public const string Barn = "BARN";
		public const string Dog = "DOG";
		public const string Animals = "ANIMALS";
		public const string UnfedAnimals = "UNFED_ANIMALS";
		public const string Boat = "BOAT";
		public const string Guard = "GUARD";
		public const string SetSail = "SET_SAIL";
		public const string Contracts = "CONTRACTS";
		public const string EiffelTower = "EIFFEL_TOWER";
		public const string MoulinRouge = "MOULIN_ROUGE";
		public const string ArcDeTriomphe = "ARC_DE_TRIOMPHE";
		public const string NotreDame = "NOTRE_DAME";
		public const string Bastille = "BASTILLE";
		/// <summary>
		/// These five ticket types repeat the five landmarks just above with a _TICKET suffix; for
		/// example EIFFEL_TOWER becomes EIFFEL_TOWER_TICKET.
		/// </summary>
		public const string EiffelTowerTicket = "EIFFEL_TOWER_TICKET";
		public const string MoulinRougeTicket = "MOULIN_ROUGE_TICKET";
		public const string ArcDeTriompheTicket = "ARC_DE_TRIOMPHE_TICKET";
		public const string NotreDameTicket = "NOTRE_DAME_TICKET";
		public const string BastilleTicket = "BASTILLE_TICKET";
		public const string Path = "PATH";
		public const string Louvre = "LOUVRE";
		public const string Sydney = "SYDNEY";
		public const string London = "LONDON";
		public const string Macau = "MACAU";
		public const string Johannesburg = "JOHANNESBURG";
		public const string MonteCarlo = "MONTE_CARLO";
		/// <summary>
		/// The same suffix pattern applies here to Sydney, London, Macau, Johannesburg and Monte
		/// Carlo.
		/// </summary>
		public const string SydneyTicket = "SYDNEY_TICKET";
		public const string LondonTicket = "LONDON_TICKET";
		public const string MacauTicket = "MACAU_TICKET";
		public const string JohannesburgTicket = "JOHANNESBURG_TICKET";
		public const string MonteCarloTicket = "MONTE_CARLO_TICKET";
		public const string LasVegas = "LAS_VEGAS";
	}
}
