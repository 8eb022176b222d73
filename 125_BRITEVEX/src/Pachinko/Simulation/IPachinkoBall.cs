/*
 * A ball with a scene node, a settable position, show, hide and a colour. It is IDisposable, so
 * its owner must dispose it.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Pachinko.Service.Model;
using Monosyne;
using SM.PhysicsHelper;
using System;

namespace BRITEVEX.Pachinko.Simulation
{
    public interface IPachinkoBall : IDisposable
    {
        AbstractNode Node { get; }
        Vector2D Position { get; set; }
        void Show();
        void Hide();
        void SetBallType(BallType type);
    }
}
