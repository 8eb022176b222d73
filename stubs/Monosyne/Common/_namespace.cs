// Stand-in for the Monosyne.Common namespace, which 125's SkuHandler asset handlers import; no type of it is used there.
namespace Monosyne.Common
{
}
