/*
 * Saves a value into the shared data builder under a name when a condition holds against the
 * animation message. The name is expanded against the message, and so is the value. In JSON mode
 * the expanded value text is parsed and wrapped as a JsonObject instead. A false condition, a
 * normal save and a JSON parse failure all end with context.Ended, so the sequence moves on.
 */
using System;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser.Contract;
using JsonParser.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SaveVariableExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _saveAs;
        private readonly IDataBuilder _builder;
        private readonly string _value;
        private readonly bool _isJson;
        private readonly bool _isDebug;

        public SaveVariableExec(string condition, string saveAs, string value, bool isJson, IDataBuilder builder,
            ExecInitContext initContext, bool isDebug = false)
            : base(initContext)
        {
            _condition = condition;
            _value = value;
            _saveAs = saveAs;
            _builder = builder;
            _isJson = isJson;
            _isDebug = isDebug;
        }

        protected override void OnExec(AnimationContext context)
        {
            base.OnExec(context);

            // A false condition skips the save but still reports the exec as finished.
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);

                return;
            }

            var modifySaveAs = ModifyName(_saveAs, context.Message);
            var resultObject = GetValue(_value, context.Message);

            if (_isJson)
            {
                try
                {
                    // JSON mode expands _value with ModifyName and parses that text; it does not
                    // use the GetValue result.
                    var obj = JsonConvert.DeserializeObject<object>(ModifyName(_value, context.Message));
                    _builder.Save(modifySaveAs, JsonObject.FromObject(obj));
                }
                catch (Exception e)
                {
                    // A bad JSON payload goes to the crash log and nothing is saved; execution
                    // still reaches Ended.
                    Sender.SendCrashLog(nameof(SaveVariableExec), e);
                }
            }
            else
            {
                _builder.Save(modifySaveAs, resultObject);
            }

            context.Ended(context, this);
        }

        public override string ToString()
        {
            return
                $"SaveVariableExec condition:{_condition}, _saveAs:{_saveAs}, _value:{_value}, _isJson:{_isJson}, isDebug:{_isDebug}";
        }
    }
}
