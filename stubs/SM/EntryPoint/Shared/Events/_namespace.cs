// Stand-in for the SM.EntryPoint.Shared.Events namespace, which 122's board reward controller imports; no type of it is used there.
namespace SM.EntryPoint.Shared.Events
{
}
