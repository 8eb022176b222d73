// Machine 395's bonus piece, held by no file, written from its caller (Game521's bonus scenario, built from 395's pieces): the
// bonus round's finish popup, the bonus games' own.
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseFinishPopupBuilder : BonusFinishPopupBuilderBase
    {
    }
}
