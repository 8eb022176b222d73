// Stand-in for the engine's namespace Monosyne.Tools.Utils: 125's boss social bonus imports it and uses nothing of it.
namespace Monosyne.Tools.Utils
{
}
