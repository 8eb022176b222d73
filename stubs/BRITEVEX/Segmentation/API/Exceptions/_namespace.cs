// Stand-in for the BRITEVEX.Segmentation.API.Exceptions namespace, which 082's OpenLanguageSelectorEventBusCommand imports; no type of it is used there.
namespace BRITEVEX.Segmentation.API.Exceptions
{
}
