// Stand-in for the namespace Monosyne.V3.Ext, which 125/XHunt's files import; no type of it is used there.
namespace Monosyne.V3.Ext
{
}
