// Stand-in: machine 407's own bonus view is not in the tree; the plain bonus round view of its scene (a blank placeholder),
// its items the scene's buttons.
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus
{
    public class ChooseActiveGameFieldForFsBonusView : BonusViewBase
    {
        protected override string ScenePath { get; set; } = "bonus/round0/scene.object";

        protected override void OnInitialize()
        {
            Items = ((ContainerNode)Scene).FindByType<ButtonNode>().Cast<WidgetNode>().ToArray();
        }
    }
}
