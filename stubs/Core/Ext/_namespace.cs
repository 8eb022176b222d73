// Stand-in for the Core.Ext namespace, which 125/PiggyBank imports; no type of it is used there.
namespace Core.Ext
{
}
