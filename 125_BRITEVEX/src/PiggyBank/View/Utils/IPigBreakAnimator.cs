/*
 * Contract for a disposable helper that takes its rewards from a TwoPiggiesModel, plays a break
 * that can be awaited, and can be cancelled.
 */
using BRITEVEX.PiggyBank.API.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PiggyBank.View.Utils
{
	/// <summary>
	/// PigBreakAnimator Utiliy View
	/// </summary>
	public interface IPigBreakAnimator : IDisposable
	{
		void SetRewards(TwoPiggiesModel piggyModel);

		Task Break();

		void Cancel();
	}
}
