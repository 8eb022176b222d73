/*
 * Gates level-up popups behind a task: showing starts allowed, DisallowShowing swaps in a pending
 * source, and AllowShowing completes the current one.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Machines.LevelUp 
{
	public class LevelUpPopupAllower : ILevelUpPopupAllower
	{
		private TaskCompletionSource<Unit> _allowTcs = new TaskCompletionSource<Unit>();

		public LevelUpPopupAllower()
		{
			_allowTcs.TrySetResult(Unit.Nothing);
		}
		
		public Task WaitForAllow
		{
			get { return _allowTcs.Task; }
		}

		public void DisallowShowing()
		{
			// Only a Task read after this call waits; one fetched earlier stays completed.
			_allowTcs = new TaskCompletionSource<Unit>();
		}

		public void AllowShowing()
		{
			_allowTcs.TrySetResult(Unit.Nothing);
		}
	}
}
