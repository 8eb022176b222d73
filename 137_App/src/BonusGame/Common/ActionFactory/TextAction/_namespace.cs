// 125/SweetToothFactoryWheel's action factory container provider imports BonusGame.Common.ActionFactory.TextAction and uses
// nothing of it (its text factory is its own SweetToothTextActionFactory); the namespace is declared so that the using line compiles.
namespace BonusGame.Common.ActionFactory.TextAction
{
}
