// Stand-in for the namespace System.Global, which 109's widget files (Trophies.Widget) import; no type of it is used there.
namespace System.Global
{
}
