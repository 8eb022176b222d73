// Stand-in for the engine's Monosyne.Content.Asset namespace: 125/SweetToothPrizeWheel's data builder imports it and uses
// nothing of it; the namespace is declared so that the using line compiles.
namespace Monosyne.Content.Asset
{
}
