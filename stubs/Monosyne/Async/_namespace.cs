// Stand-in for the Monosyne.Async namespace, which 125/AlbumRecompletion's conversion banner imports; no type of it is used there.
namespace Monosyne.Async
{
}
