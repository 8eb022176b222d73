using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class WinAmountEvent : IEvent
	{
		public double WinAmount;
		public bool IsAdditional;

		/// <summary>
		/// additional defaults to false, so an amount is not additional unless flagged.
		/// </summary>
		public WinAmountEvent(double winAmount, bool additional = false)
		{
			WinAmount = winAmount;
			IsAdditional = additional;
		}
	}
}
