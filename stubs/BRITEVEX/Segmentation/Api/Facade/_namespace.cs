// Stand-in: the namespace BRITEVEX.Segmentation.Api.Facade (the framework's segmentation facade), which 123's cards-received package popup
// imports; nothing it uses is taken from it.
namespace BRITEVEX.Segmentation.Api.Facade
{
}
