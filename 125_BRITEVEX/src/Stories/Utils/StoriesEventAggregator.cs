/*
 * Holds two replaceable lock and unlock callbacks, both empty by default.
 */
using System;

namespace BRITEVEX.Stories.Utils
{
	public class StoriesEventAggregator
	{
		public Action Lock = () => { };
		public Action Unlock = () => { };
	}
}
