/*
 * Formats the numeric value once, when the updater is built, and writes that same text into every
 * node passed to Update.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks.BeforeDrawPreparer
{
    public class SilverLionIconWatermarkViewUpdater : IIconWatermarkViewUpdater
    {
        private readonly string _formattedValue;

        public SilverLionIconWatermarkViewUpdater(
            IValueFormatter valueFormatter,
            double value)
        {
            // Formatting happens here rather than in Update, so an updater applied to many nodes
            // or frames formats only once.
            _formattedValue = valueFormatter.Format(value);
        }

        public void Update(AbstractNode node)
        {
            TextHelpers.ChangeText(node, _formattedValue);
        }
    }
}
