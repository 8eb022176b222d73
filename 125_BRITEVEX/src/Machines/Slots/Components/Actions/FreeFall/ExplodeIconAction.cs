/*
 * Plays a named collapse animation on one stopped icon of a free-fall reel, then hides that icon's
 * entity. Build turns the stored position index into a row and reads the animation's length from
 * the icon model. It passes the row, the entity and that length to BuildExplodeAction, which a
 * subclass may override to change the sequence.
 */
namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
    using System.Collections.Generic;
    using AnimationActions;
    using FreeFallSlot.Engine;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Entities;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;
    using static global::ReelsEngine.BaseGame.ActionPlans.Line;

    public class ExplodeIconAction : BaseAction
    {
        internal readonly FreeFallReelsEngine ReelEngine;
        private readonly string _collapseAnimName;
        private readonly List<List<int>> _viewReels;
        private readonly SetArray<int>[] _reels;
        private readonly int _reel;
        private readonly int _lineIdx;

        internal ExplodeIconAction(FreeFallReelsEngine engine,
                                    List<List<int>> viewReels,
                                    SetArray<int>[] reels,
                                    int reel,
                                    int lineIdx,
                                    string collapseAnimName = "anim1")
        {
            ReelEngine = engine;
            _viewReels = viewReels;
            _reels = reels;
            _reel = reel;
            _lineIdx = lineIdx;
            _collapseAnimName = collapseAnimName;
        }

	    protected override AbstractIntervalAction Build()
	    {
		    // _lineIdx indexes the reel's set of rows and is not a row itself. The row read here
		    // drives both the view lookup and the stopped-entity lookup.
		    int line = _reels[_reel].Array[_lineIdx];
		    var iconSprite = ReelEngine.IconModel.Icon(0, _viewReels[_reel][line]);
		    var hidenEntity = ReelEngine.GetStopedEntity(_reel, line);

		    AbstractAction iconAnim;
		    // A missing sprite or a missing animation gives a zero wait, so start, stop and hide
		    // run back to back.
		    float durationAnim = iconSprite != null && iconSprite.Actions.TryGetValue(_collapseAnimName, out iconAnim)
			    ? iconAnim.DurationInMilliseconds
			    : 0.0f;

		    return BuildExplodeAction(line, hidenEntity, durationAnim);
	    }

	    protected virtual AbstractIntervalAction BuildExplodeAction(int line, Entity hidenEntity, float durationAnim)
	    {
		    // Hiding comes last, so the icon stays visible for the whole animation. hidenEntity
		    // was resolved when Build ran, not when this step fires.
		    return new SequenceInterval(
			    StartAnimationOnIcon(ReelEngine, _reel, line, _collapseAnimName),
			    new EmptyIntervalAction {DurationInMilliseconds = durationAnim},
			    StopAnimationOnIcon(ReelEngine, _reel, line, _collapseAnimName),
			    new FuncIntervalAction(() => ReelEngine.HideEntity(hidenEntity))
		    );
	    }
    }
}
