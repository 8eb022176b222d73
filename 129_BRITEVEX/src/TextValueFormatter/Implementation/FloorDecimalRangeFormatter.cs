/*
 * Floors the value, casts it to long and comma-separates it; -1.5 floors to -2.
 */
using System;
using BRITEVEX.TextValueFormatter.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class FloorDecimalRangeFormatter:IValueFormatter
	{
		public string Format(double value)
		{
			return ((long)Math.Floor(value)).ToCommaSeparatedString();
		}
	}
}
