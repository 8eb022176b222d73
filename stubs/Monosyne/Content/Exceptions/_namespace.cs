// Stand-in for the Monosyne engine's namespace Monosyne.Content.Exceptions (the content loader's exceptions): a file of 125/Machines
// imports it and uses none of its types.

namespace Monosyne.Content.Exceptions
{
}
