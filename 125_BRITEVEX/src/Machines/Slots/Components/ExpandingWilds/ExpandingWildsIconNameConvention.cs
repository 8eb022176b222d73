/*
 * Produces node, sound and action names from composite format strings fixed at construction. The
 * icon, loop and sound patterns take the icon id as {0}, and the expand pattern also takes the row
 * as {1}.
 */
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsIconNameConvention : IExpandingWildNameConvention, IIconNameConvention
	{
		private readonly string _staticPattern;
		private readonly string _animatedPattern;

		private readonly string _loopObjPattern;
		private readonly string _expandObjPattern;
		private readonly string _expandSoundPattern;

		private readonly string _loopActionName;
		private readonly string _expandActionName;

		public ExpandingWildsIconNameConvention(string staticPattern, string animatedPattern, string loopObjPattern, string expandObjPattern, string expandSoundPattern, string loopActionName, string expandActionName)
		{
			_staticPattern = staticPattern;
			_animatedPattern = animatedPattern;
			_loopObjPattern = loopObjPattern;
			_expandObjPattern = expandObjPattern;
			_expandSoundPattern = expandSoundPattern;
			_loopActionName = loopActionName;
			_expandActionName = expandActionName;
		}

		public string GetLoopActionName()
		{
			return _loopActionName;
		}

		public string GetExpandActionName()
		{
			return _expandActionName;
		}

		public string GetExpandSoundName(int iconIndex)
		{
			// A pattern that uses a placeholder beyond the arguments passed, such as {1} here,
			// makes string.Format throw FormatException.
			return string.Format(_expandSoundPattern, iconIndex);
		}

		public string GetLoopName(int iconIndex)
		{
			return string.Format(_loopObjPattern, iconIndex);
		}

		/// <summary>
		/// With a pattern like wild_{0}_{1}, icon 7 and row 2 give wild_7_2.
		/// </summary>
		public string GetExpandName(int iconIndex, int rowIndex)
		{
			return string.Format(_expandObjPattern, iconIndex, rowIndex);
		}

		public string GetName(int iconIndex, bool isAnimated)
		{
			return string.Format(isAnimated ? _animatedPattern : _staticPattern, iconIndex);
		}

		/// <summary>
		/// Formats the static icon pattern, so a sound name equals the static icon name for the
		/// same id.
		/// </summary>
		public string GetSoundName(int iconIndex)
		{
			return string.Format(_staticPattern, iconIndex);
		}
	}
}
