// Stand-in for the SF.ArtProcessing.Procedures namespace, which 125/PetBook imports; no type of it is used there.
namespace SF.ArtProcessing.Procedures
{
}
