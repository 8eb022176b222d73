// Stand-in for the BRITEVEX.ServerPublisher.ContentUrlLoadHelper namespace, which 130's feature tutorial controllers (as SM.ServerPublisher.ContentUrlLoadHelper) imports; no type of it is used there.
namespace BRITEVEX.ServerPublisher.ContentUrlLoadHelper
{
}
