/*
 * Base for hidden-object tutorial steps: each step supplies its position, a Recover action for
 * passed steps and an OnEnter action, and completes its Unit result when done.
 */
using SF.Common.Controllers.Infra;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Tutorial.View.HiddenObjects
{
	public abstract class HiddenObjectBaseTutorialStep : ControllerWithResultBase<Unit>
	{
		public abstract int StepOrder { get; }

		public abstract Task Recover();
		
		public abstract Task OnEnter();

		/// <summary>
		/// Casts the canvas, so each step must be built with a HiddenObjectTutorialView as its
		/// canvas.
		/// </summary>
		protected HiddenObjectTutorialView TutorialView {
			get { return (HiddenObjectTutorialView)Canvas; }
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
		}
	}
}
