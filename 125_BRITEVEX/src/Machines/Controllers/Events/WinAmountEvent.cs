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

		/// <summary>
		/// The form Game375 uses: the amount flagged for the turbo display; the flag is passed on for the listeners.
		/// </summary>
		public WinAmountEvent(double winAmount, bool displayTurbo, bool additional = false) : this(winAmount, additional)
		{
			DisplayTurbo = displayTurbo;
		}

		public bool DisplayTurbo;
	}
}
