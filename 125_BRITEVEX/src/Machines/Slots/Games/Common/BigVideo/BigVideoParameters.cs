using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
	/// <summary>
	/// Value passed to the big-video prepare, start and stop calls: the super stack to show, and an
	/// IsStop flag that defaults to false.
	/// </summary>
	public struct BigVideoParameters
	{
		public readonly SuperStackDescription SuperStack;

		public readonly bool IsStop;

		public BigVideoParameters(SuperStackDescription superStack, bool isStop = false)
		{
			SuperStack = superStack;
			IsStop = isStop;
		}
	}
}
