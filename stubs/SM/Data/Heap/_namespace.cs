// Stand-in for the SM.Data.Heap namespace, which 084's news feed imports; no type of it is used there.
namespace SM.Data.Heap
{
}
