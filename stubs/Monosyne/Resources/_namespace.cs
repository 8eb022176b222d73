// The engine's Monosyne.Resources namespace, which 125/BlastGame's progress panel imports; no type of it is used.
namespace Monosyne.Resources
{
}
