// Stand-in for the ArtProcessingExtensions namespace, which 125/PetBook imports; no type of it is used there.
namespace ArtProcessingExtensions
{
}
