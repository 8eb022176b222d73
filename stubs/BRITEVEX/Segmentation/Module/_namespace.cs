// Stand-in for the BRITEVEX.Segmentation.Module namespace, which 082's LanguageSelectorBuilder imports; no type of it is used there.
namespace BRITEVEX.Segmentation.Module
{
}
