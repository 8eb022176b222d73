/*
 * Formats money values for the bonus round. The container returns the single formatter from
 * Constants for any value, and that formatter places the comma-separated amount into the shared
 * dollar template.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using Monosyne.Ext;
using BRITEVEX.TextValueFormatter.Model;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus
{
	internal class SecretAgentRangeFormatContainer : RangeFormatContainer
	{
		protected override RangeFormatterInfo[] RangeFormatterInfos => Constants.SecretAgentRangeFormatterInfos;
		public SecretAgentRangeFormatContainer() : base ()
		{
			
		}
	}
	
	internal class SecretAgentRangeFormatter : IValueFormatter
	{
		public string Format(double value) {
			// The number is first formatted with separators and a fractional part, and only then
			// inserted into the template.
			return String.Format(CommonConstants.DollarAmountTemplate,
					value.ToCommaSeparatedStringWithFractional()
				);
		}
	}
}
