// The program's own namespace BRITEVEX.InApp.DynamicStore.SkuModel, which 125's ILevelMapGiftCustomizerFactory imports; none of its classes is used in the build.
namespace BRITEVEX.InApp.DynamicStore.SkuModel
{
}
