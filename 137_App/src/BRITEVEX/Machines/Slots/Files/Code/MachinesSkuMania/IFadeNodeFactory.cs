// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania.IFadeNodeFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania
{
    public partial interface IFadeNodeFactory
    {
        global::Monosyne.Ext.Scene.FadeNode Create(float arg0);
    }
}
