// Stand-in: machine 407's own emperor bonus finish popup is not in the tree; the plain bonus finish popup.
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus
{
    public class SorcererElementsEmperorBonusFinishPopupBuilder : BonusFinishPopupBuilderBase
    {
    }
}
