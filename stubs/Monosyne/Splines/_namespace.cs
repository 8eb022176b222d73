// Stand-in for the Monosyne.Splines namespace, which 094's puzzle card game imports; no type of it is used there.
namespace Monosyne.Splines
{
}
