/*
 * Plain pin with a scene node, a green or red highlight, a deluxe switch and a blink. It is
 * disposable.
 */
using Monosyne.Scene.V3;
using System;

namespace BRITEVEX.Pachinko.View.Pins
{
    public interface IPinView : IDisposable
    {
        void HighlightGreen();
        void HighlightRed();
        void ToDeluxe();
        void Blink();
        AbstractNode Node { get; }
    }
}
