// Stand-in for the namespace Data.GameContext, which 125/Wolf3Map's map popup imports (its `using Data.GameContext;` inside BRITEVEX.Wolf3Map.UI, so held here, where it cannot hide any other `Data`); no type of it is used there.
namespace BRITEVEX.Wolf3Map.UI.Data.GameContext
{
}
