// The framework's scene template API namespace, which 125/CasinoGuard's widget view imports; no type of it is used in the build.
namespace BRITEVEX.Scene.V3.TemplateApi
{
}
