namespace BRITEVEX.Machines.Networking.Model
{
	/// <summary>
	/// Plain bet data, with the number of lines and the total stake.
	/// </summary>
	public class Bet
	{
		/// <summary>Number of lines user played on</summary>
		public int Lines;

		public double TotalBet;
	}
}
