// Stand-in for the OneConnect.Core namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace OneConnect.Core
{
}
