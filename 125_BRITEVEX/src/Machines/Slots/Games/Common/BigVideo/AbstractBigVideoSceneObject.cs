/*
 * Base for video scene objects whose decoder is loaded from a video name that each subclass picks
 * from the parameters. GetPrepareAction returns a sequence that starts loading the decoder on a
 * worker task and then holds on a WaitAction, which is released only when loading finishes, so the
 * sequence lasts as long as the load. Stop halts playback, detaches the object from the
 * placeholder if it has a parent, and, unless the parameters are marked as a stop, loads the
 * decoder again for the same video.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
	public abstract class AbstractBigVideoSceneObject : VideoSceneObjectWithDynamicDecoder , IBigVideoObject
	{
		private const string PlaceholderName = "placeholder";

		private WaitAction _waitAction;

		protected readonly ContainerNode VideoPlaceholder;

		protected AbstractBigVideoSceneObject(AbstractNode root, IHierarchicContentManager resourceManager) : base(root.Game, resourceManager)
		{
			VideoPlaceholder = root.FindById<ContainerNode>(PlaceholderName);
		}

		protected abstract string GetVideoName(BigVideoParameters parameters);

		public AbstractIntervalAction GetPrepareAction(BigVideoParameters parameters)
		{
			// A new wait action is made on each call, and Prepare releases whichever one is
			// current when its load completes.
			_waitAction = new WaitAction { Skip = false };

			return new SequenceInterval(
				new FuncIntervalAction(() => Prepare(parameters), true),
				_waitAction);
		}

		/// <summary>
		/// Runs without being awaited by the action system. SetDecoder runs on a worker task, and
		/// only after it returns is the waiting step allowed to end.
		/// </summary>
		private async void Prepare(BigVideoParameters parameters)
		{
			await Task.Run(() => SetDecoder(GetVideoName(parameters)));

			if (_waitAction != null)
			{
				_waitAction.Skip = true;
			}
		}

		public virtual void Start(BigVideoParameters parameters)
		{
			Start();
		}

		public virtual void Stop(BigVideoParameters parameters)
		{
			Stop();
			if (Parent != null)
			{
				VideoPlaceholder.RemoveChild(this);
			}

			if (!parameters.IsStop)
			{
				SetDecoder(GetVideoName(parameters));
			}
		}
	}
}
