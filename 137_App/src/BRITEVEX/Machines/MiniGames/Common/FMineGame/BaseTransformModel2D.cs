// Written from the program's callers: BRITEVEX.Machines.MiniGames.Common.FMineGame.BaseTransformModel2D is used here but not held by this
// program: the 2D transform model machine 374 casts a node's transform to (to work out world positions against a parent); a node's
// transform model as it is.

namespace BRITEVEX.Machines.MiniGames.Common.FMineGame
{
    public class BaseTransformModel2D : global::Monosyne.Models.TransformModel
    {
    }
}
