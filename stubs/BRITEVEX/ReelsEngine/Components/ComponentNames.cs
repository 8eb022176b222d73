// The reel engine's component names under the machines' twin of its namespace (BRITEVEX.ReelsEngine.Components.ComponentNames):
// inside the machines' namespaces "ReelsEngine.Components" names this twin, so 125's fake-reels corrector reaches the
// engine's own names (ReelsEngine.Components.ComponentNames) through it.
namespace BRITEVEX.ReelsEngine.Components
{
    public class ComponentNames : global::ReelsEngine.Components.ComponentNames
    {
    }
}
