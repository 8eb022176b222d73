/*
 * Progress snapshot parsed from the rule engine JSON and applied to the challenge model through
 * UpdateProgress; its fields are public and writable.
 */
namespace BRITEVEX.CasinoGuard.Model
{
	public class CasinoGuardProgressModel
	{
		public int CurrentJarIndex;
		public double BarSize;
		public double BarProgress;
		public int RemainingBoostedSpins;
		
		public CasinoGuardProgressModel(int currentJarIndex, double barSize, double barProgress, int remainingBoostedSpins)
		{
			CurrentJarIndex = currentJarIndex;
			BarSize = barSize;
			BarProgress = barProgress;
			RemainingBoostedSpins = remainingBoostedSpins;
		}
	}
}
