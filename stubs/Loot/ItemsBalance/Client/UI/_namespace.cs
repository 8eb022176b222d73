// Stand-in: the namespace Loot.ItemsBalance.Client.UI, which a file of 123 imports; its types stand beside this file.
namespace Loot.ItemsBalance.Client.UI
{
}
