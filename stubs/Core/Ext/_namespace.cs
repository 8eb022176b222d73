// Stand-in: the namespace Core.Ext, which a file of 123 imports; its types stand beside this file.
namespace Core.Ext
{
}
