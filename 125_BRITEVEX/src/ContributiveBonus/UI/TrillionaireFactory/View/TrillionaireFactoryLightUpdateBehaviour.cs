/*
 * Lights a ring of nodes to follow a spinning wheel: each update maps the wheel angle to a light
 * index and sends show events to every light passed since the last update. Each lit node is kept
 * in a FIFO queue, and the oldest lights receive hide events depending on the spin phase. A
 * timeUntilStop of -1 is treated as free spin, with a longer trail of up to seven lights. A
 * positive value means the wheel is slowing, giving a trail of up to five that shrinks as the stop
 * nears. At most one light is hidden per update, and the last queued light is never hidden.
 */
namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    using Monosyne.Events;
    using Monosyne.Scene.V3;

    using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;

    using System;
    using System.Collections.Generic;
    using System.IO;

    public class TrillionaireFactoryLightUpdateBehaviour : IWheelUpdatable
    {
        private const int MaxLightForAccelerate = 7;
        private const int MaxLightForDeaccelerate = 5;

        private const int TimeForShowSlowAnim = 2500; //ms

        private readonly ControlNode[] _lights;
        private readonly float _anglePerLight;
        private readonly Queue<ControlNode> _queue;

        private readonly string _lightName;

        private int _lastActivatedLight;
        private int _circleCount;

        public TrillionaireFactoryLightUpdateBehaviour(ControlNode[] lights, string lightName)
        {
            this._lights = lights;
            this._lightName = lightName;

            // A null array fails on Length before this check; an empty one is rejected before the
            // division below.
            if (lights.Length == 0)
            {
                throw new InvalidDataException();
            }

            this._anglePerLight = 360.0f / lights.Length;

            // Starting at -1 makes the first update treat every light before the current one as
            // missed: a first index of 3 also lights 0, 1 and 2.
            this._lastActivatedLight = -1;
            this._queue = new Queue<ControlNode>();
        }

        public void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            var light = this.ActiveLightByAngle(angle);

            // Repeated updates within the same sector do nothing here; the range check drops
            // indices outside the array.
            if (light != this._lastActivatedLight && light >= 0 && light < this._lights.Length)
            {
                // activate missed lights
                this.ActivateMissedLights(this._lastActivatedLight, light);

                this._lastActivatedLight = light;

                this._queue.Enqueue(this._lights[this._lastActivatedLight]);

                // ReSharper disable once CompareOfFloatsByEqualityOperator
                var m_lightMode = timeUntilStop > 0.0f && timeUntilStop < TimeForShowSlowAnim ? "slow" : "show";
                this.ShowLightsAnim(this._lastActivatedLight, m_lightMode + "_" + this._lightName);
            }

            // Exactly -1 is the free-spin marker; after this, zero or negative values are ignored.
            if (Math.Abs(timeUntilStop - (-1.0f)) < 0.00001f)
            {
                // ReSharper disable once InvertIf
                if (this._queue.Count == 1)
                {
                    return;
                }
                // hide only if queue counter reaches max light count
                // ReSharper disable once InvertIf
                if (this._queue.Count >= MaxLightForAccelerate)
                {
                    this._queue.Dequeue().StateMachine.SendEvent(new ParamEvent<string>("hide_" + this._lightName));
                }
                return;
            }

            if (!(timeUntilStop > 0.0f))
            {
                return;
            }

            // ReSharper disable once InvertIf
            if (this._queue.Count == 1)
            {
                return;
            }

            // ReSharper disable once InvertIf
            if (this._queue.Count >= MaxLightForDeaccelerate)
            {
                this._queue.Dequeue().StateMachine.SendEvent(new ParamEvent<string>("hide_" + this._lightName));
                return;
            }

            // ReSharper disable once InvertIf
            if (timeUntilStop / 1600.0f < this._queue.Count && this._queue.Count >= 2)
            {
                this._queue.Dequeue().StateMachine.SendEvent(new ParamEvent<string>("hide_" + this._lightName));
            }
        }

        private void ActivateMissedLights(int lastLights, int nextLights)
        {
            // Wraps around the ring: with 8 lights, going from 6 to 1 lights 7 and 0.
            lastLights++;
            lastLights %= this._lights.Length;

            while (nextLights != lastLights)
            {
                this._queue.Enqueue(this._lights[lastLights]);
                this.ShowLightsAnim(lastLights, "show_" + this._lightName);
                lastLights++;
                lastLights %= this._lights.Length;
            }
        }

        private void ShowLightsAnim(int lightsId, string state)
        {
            // ReSharper disable once InvertIf
            if (lightsId == 0)
            {
                this._circleCount++;
            }

            // Events are skipped only while _circleCount is exactly 1, from the first time light 0
            // is shown until the next time; skipped lights are still queued and later get hide
            // events.
            if (this._circleCount != 1)
            {
                this._lights[lightsId].StateMachine.SendEvent(new ParamEvent<string>(state));
            }
        }

        private int ActiveLightByAngle(float angle)
        {
            // With 8 lights (45° each), 100° gives index 2 and 370° gives index 0.
            return (int)(angle % 360.0f / this._anglePerLight);
        }
    }
}
