// Stand-in for the SM.ImageExtensions namespace, which 125/SlotoStore imports; no type of it is used there.
namespace SM.ImageExtensions
{
}
