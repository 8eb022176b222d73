/*
 * Turns a sound resource into a timed action that plays it. CreateAction resolves the
 * SoundPlayerNode for the message and returns a PlaySoundViaPlayerAction. A false condition or a
 * missing resource returns a zero-length EmptyIntervalAction instead, so the sequence goes on
 * without sound.
 */
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Exceptions;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Sound;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class PlaySoundExec : BaseActionExec
    {
        private readonly string _resId;
        private readonly bool _isDebug;
        private readonly string _condition;

        public PlaySoundExec(string condition, string resId, bool isDebug, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _isDebug = isDebug;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction(0);
            }

            var src = await GetResource<SoundPlayerNode>(_resId, context.Message);

            if (src == null)
            {
                // A missing resource is reported to the crash log with this exec's description
                // before the code falls back to the empty action.
                Sender.SendCrashLog(ToString(), new NodeNotFoundException("Resource " + _resId + " is not found!"), null);
                return new EmptyIntervalAction(0);
            }

            // The lambda hands back the node resolved above for this run.
            return new PlaySoundViaPlayerAction(() => src);
        }

        public override string ToString()
        {
            return "PlaySoundExec _resId:" + _resId + ", condition:" + _condition;
        }
    }
}
