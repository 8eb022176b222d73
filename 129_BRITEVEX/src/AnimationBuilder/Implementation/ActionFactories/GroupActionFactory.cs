/*
 * Wraps arrays of actions into composite actions: parallel, parallel-until-first, and series. Each
 * method rejects a null or empty array with ArgumentException before building the composite, and
 * passes the array straight to the composite's constructor.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class GroupActionFactory : IGroupActionFactory
    {
        public AbstractIntervalAction CreateParallelAction(AbstractIntervalAction[] abstractIntervalActions)
        {
            // A one-element array is accepted. Null elements inside the array are not checked
            // here.
            if (abstractIntervalActions == null || abstractIntervalActions.Length == 0) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "abstractIntervalActions"));
            return new ParallelInterval(abstractIntervalActions);
        }

        public AbstractIntervalAction CreateParallelUntilFirstAction(AbstractIntervalAction[] abstractIntervalActions)
        {
            if (abstractIntervalActions == null || abstractIntervalActions.Length == 0) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "abstractIntervalActions"));
            return new ParallelUntilFirsAction(abstractIntervalActions);
        }

        public AbstractIntervalAction CreateSeriesAction(AbstractIntervalAction[] abstractIntervalActions)
        {
            if (abstractIntervalActions == null || abstractIntervalActions.Length == 0) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "abstractIntervalActions"));
            // The order of the elements in the array is the order handed to SeriesAction.
            return new SeriesAction(abstractIntervalActions);
        }
    }
}
