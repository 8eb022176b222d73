/*
 * An optional scene node and caption used as one milestone reward's icon.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Arena.View.Data
{
    public class TrailMilestoneIconViewData
    {
        public TrailMilestoneIconViewData(AbstractNode? icon, string? text)
        {
            Icon = icon;
            Text = text;
        }

        public AbstractNode? Icon { get;}

        public string? Text { get;}
    }
}
