// Stand-in for the Monosyne.Shapes namespace, which 132's clan wall imports; no type of it is used there.
namespace Monosyne.Shapes
{
}
