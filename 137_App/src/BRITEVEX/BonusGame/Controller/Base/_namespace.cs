// The program's own namespace BRITEVEX.BonusGame.Controller.Base, which 125's WheelGrizzlyKing input processor imports; no type of it is used there.
namespace BRITEVEX.BonusGame.Controller.Base
{
}
