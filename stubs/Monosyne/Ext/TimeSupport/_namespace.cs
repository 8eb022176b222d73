// The engine's time support namespace, which 125/CasinoGuard's info popup presenter imports; no type of it is used in the build.
namespace Monosyne.Ext.TimeSupport
{
}
