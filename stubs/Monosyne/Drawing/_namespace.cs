// Stand-in for the Monosyne.Drawing namespace, which 132's clan wall imports; no type of it is used there.
namespace Monosyne.Drawing
{
}
