/*
 * Scene node that drives the given reel engines from its own update: each frame it calls Update on
 * every engine in order, then runs the base node update.
 */
using Monosyne;
using Monosyne.Entities;
using Monosyne.Models;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots
{
    public class UpdatebleSceneObject : AbstractNode
    {
        private readonly ReelEngine[] _updateable;

        /// <summary>
        /// With no engines passed, params yields an empty array, and only the base update runs.
        /// </summary>
        public UpdatebleSceneObject(Monosyne.Game game, params  ReelEngine[] updateable) : base(game)
        {
            _updateable = updateable;
        }

        public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels)
        {
            for (int i = 0; i < _updateable.Length; i++)
            {
                _updateable[i].Update(time);
            }

            base.Update(time, transformModel, customModels);
        }
    }
}
