// The namespace Ext that relative using lines inside BRITEVEX namespaces name (SkuMania, GameFieldActionSource, Game444, Game469); the
// types they use come from their other using lines (Monosyne.Ext). Declared under BRITEVEX, where a relative name finds it last, so it hides nothing.
namespace BRITEVEX.Ext
{
}
