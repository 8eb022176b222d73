/*
 * Holds a scene object together with position, scale, size and text values as plain public fields;
 * the Bezier actions read and write its Position through ResourceReferencePositionWrapper.
 */
using Monosyne.Actions.Core;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;
using Monosyne;

namespace BRITEVEX.AnimationActions.Common.ReferenceSource
{
    public class ReferenceSource
    {
        public AbstractNode SourceSceneObject;
        public Vector2D Position;
        public Vector2D Scale;
        public Size Size;
        public string Text;

        /// <summary>
        /// Assigns each of the five fields to a new instance one by one, with no deeper cloning of
        /// the objects they refer to.
        /// </summary>
        public ReferenceSource Clone()
        {
            return new ReferenceSource
            {
                SourceSceneObject = this.SourceSceneObject,
                Position          = this.Position,
                Scale             = this.Scale,
                Size              = this.Size,
                Text              = this.Text
            };
        }
    }
}
