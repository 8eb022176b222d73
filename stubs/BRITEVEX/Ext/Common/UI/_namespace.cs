// Stand-in for the namespace BRITEVEX.Ext.Common.UI, which 041 (the mascot bye tutorial view) imports; no type of it is used there.
namespace BRITEVEX.Ext.Common.UI
{
}
