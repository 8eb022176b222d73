/*
 * An event that carries a completion task: a raiser can await Result until a handler calls
 * Complete, which, through SetResult, throws if called a second time.
 */
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Facebook.Common;

namespace BRITEVEX.Machines.Events
{
	public class ShowLevelUpAnimationOnTopPanel : IEvent
	{
		private readonly TaskCompletionSource<Unit> _completion;

		public ShowLevelUpAnimationOnTopPanel()
		{
			_completion = new TaskCompletionSource<Unit>();
		}

		public Task Result { get { return _completion.Task; } }

		public void Complete()
		{
			_completion.SetResult(Unit.Nothing);
		}
	}
}
