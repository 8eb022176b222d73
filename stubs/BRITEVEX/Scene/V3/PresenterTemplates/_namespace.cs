// The framework's scene presenter templates namespace, which 125/CasinoGuard's widget view imports; no type of it is used in the build.
namespace BRITEVEX.Scene.V3.PresenterTemplates
{
}
