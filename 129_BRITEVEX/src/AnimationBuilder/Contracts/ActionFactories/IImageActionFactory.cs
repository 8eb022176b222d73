using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface IImageActionFactory
	{
		/// <summary>
		/// Loads an image from url into the target object.
		/// </summary>
		AbstractIntervalAction CreateLoadAction(string target, string url);
	}
}
