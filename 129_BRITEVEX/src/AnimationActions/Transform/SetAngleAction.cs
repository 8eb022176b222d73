/*
 * Sets a node's rotation angle to a fixed value in one step: the first Update writes the angle and
 * reports finished, with no interpolation over time.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.Transform
{
    public class SetAngleAction : AbstractIntervalAction
    {
        private readonly AbstractNode _obj;
        private readonly float _angle;

        public SetAngleAction(AbstractNode obj, float angle)
        {
            _obj = obj;
            _angle = angle;
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            _obj.TransformModel.Angle = _angle;
            return true;
        }
    }
}
