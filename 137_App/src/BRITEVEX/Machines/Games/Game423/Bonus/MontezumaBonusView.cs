// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.Bonus.MontezumaBonusView is used here but not held by this program.
// Machine 423's bonus round view (its re-skin 457 builds on it): a data-driven bonus view over the scene at the path it is
// given, with the two pick items its callers read: the scene's buttons, in its order.
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public partial class MontezumaBonusView : global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusViewBase
    {
        public MontezumaBonusView(string resourcesPath)
        {
            ScenePath = resourcesPath;
        }

        public virtual global::Monosyne.Scene.V3.Widgets.WidgetNode Item0 { get; set; }

        public virtual global::Monosyne.Scene.V3.Widgets.WidgetNode Item1 { get; set; }

        protected override void OnInitialize()
        {
            Items = ((ContainerNode)Scene).FindByType<ButtonNode>().Cast<WidgetNode>().ToArray();
            Item0 = Items[0];
            Item1 = Items[1];
        }
    }
}
