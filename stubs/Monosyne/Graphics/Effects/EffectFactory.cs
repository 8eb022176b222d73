// Stand-in for the Monosyne engine's effect factory (Monosyne.Graphics.Effects.EffectFactory): makes an effect drawing with
// the features its interface mask names (the effects' InterfaceMask bits, or-ed; kept, nothing is drawn here).
namespace Monosyne.Graphics.Effects
{
    public class EffectFactory
    {
        public Effect CreateEffect(long interfaceMask) => new MaskedEffect(interfaceMask);

        private sealed class MaskedEffect : Effect
        {
            public MaskedEffect(long interfaceMask)
            {
                InterfaceMask = interfaceMask;
            }

            public long InterfaceMask { get; }
        }
    }
}
