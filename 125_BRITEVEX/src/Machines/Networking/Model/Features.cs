/*
 * Request data that carries the jackpot feature's token id.
 */
namespace BRITEVEX.Machines.Networking.Model
{
	public class Features
	{
		public JackpotFeature Jackpot = new JackpotFeature();
	}

	public class JackpotFeature
	{
		public string TokenId;
	}
}
