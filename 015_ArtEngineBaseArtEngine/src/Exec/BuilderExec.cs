/*
 * Runs one data builder, chosen by key, against the message of the current animation context, then
 * ends the context. The builder picked is the first entry in the init context's Builders whose
 * IsValid accepts the key; when none does, nothing is built.
 */
using System;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class BuilderExec : BaseExec
    {
        private readonly string _keyBuilder;
        private readonly IDataBuilder _builder;
        /// <summary>
        /// Kept here as well because the base class keeps its copy private.
        /// </summary>
        private readonly ExecInitContext _initContext;

        public BuilderExec(string keyBuilder, IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _keyBuilder = keyBuilder;
            _builder = builder;
            _initContext = initContext;
        }


        protected override void OnExec(AnimationContext context)
        {
            base.OnExec(context);
            try
            {
                _initContext.Builders.Find(b => b.IsValid(_keyBuilder))?.Build(_builder, context.Message, _initContext.Math);
            }
            catch (Exception e)
            {
                // Builder failures are reported as crash logs and not rethrown, so the context is
                // always ended below.
                Sender.SendCrashLog("Exec:" + this + " ", e);
            }
            context.Ended(context, this);
        }

        public override string ToString()
        {
            return "BuilderExec _keyBuilder:" + _keyBuilder;
        }
    }
}
