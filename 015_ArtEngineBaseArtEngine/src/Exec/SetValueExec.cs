/*
 * Builds an interval action that writes one property of a scene node through a property map chosen
 * by node type. CreateAction checks the condition and rejects unknown type names with a crash log
 * and an ArtEngineException. It returns an empty action when the node isn't found. Otherwise it
 * evaluates the value text, converts it to the requested CLR type, and returns a
 * FuncIntervalAction that performs the write when it runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Ext.Exceptions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Builders.V3.NodeFunctions;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SetValueExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _property;
        private readonly string _nodeType;
        private readonly string _value;
        private readonly string _valueType;

        /// <summary>
        /// Maps a node type name to the index used with DefaultFunctions.PropertyMaps; CreateAction
        /// rejects any name not listed here.
        /// </summary>
        private Dictionary<string, int> NodeTypes = new Dictionary<string, int>
        {
            {"ProgressNode", 38},
            {"MultilineBitmapTextNode", 67},
            {"ControlNode", 17},
            {"WidgetNode", 31},
            {"AbstractNode", 0},
        };

        /// <summary>
        /// Maps a value type name to the CLR type the evaluated value is converted to; only these
        /// five names are accepted.
        /// </summary>
        Dictionary<string, Type> ValueTypes = new Dictionary<string, Type>
                                              {
                                                  {"float", typeof (float)},
                                                  {"string", typeof (string)},
                                                  {"int", typeof (int)},
                                                  {"double", typeof (double)},
                                                  {"bool", typeof (bool)}
                                              };

        public SetValueExec(string condition, string resId, string property,
            string value, string nodeType, string valueType, ExecInitContext initContext)
            : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _property = property;
            _value = value;
            _nodeType = nodeType;
            _valueType = valueType;
        }

        protected override async System.Threading.Tasks.Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction();
            }

            // An unknown type name is an error that throws after logging, whereas a missing node
            // only yields an empty action.
            if (!ValueTypes.ContainsKey(_valueType) || !NodeTypes.ContainsKey(_nodeType))
            {
                Sender.SendCrashLog($"Exec:SetValueExec not found {_valueType} in ValueTypes or not found {_nodeType} in NodeTypes");
                throw new ArtEngineException($"Exec:SetValueExec not found {_valueType} in ValueTypes or not found {_nodeType} in NodeTypes");
            }

            var node = await GetResource<AbstractNode>(_resId, context.Message);
            if (node == null)
            {
                Sender.SendCrashLog(ToString(), new NodeNotFoundException("Resource " + _resId + " is not found!"));

                return new EmptyIntervalAction();
            }

            // For example, a _nodeType of "ControlNode" selects PropertyMaps[17].
            int type = NodeTypes[_nodeType];
            // Conversion uses the invariant culture, so "1.5" with type "float" becomes 1.5f
            // whatever the device locale. Text that doesn't parse throws a FormatException here,
            // before any action is built.
            var value = Convert.ChangeType(GetCalcTextMath(_value, context.Message), ValueTypes[_valueType],
                                           NumberFormatInfo.InvariantInfo);

            // The node and the converted value are captured now; the property holder is looked up
            // by _property only when the action runs.
            return new FuncIntervalAction(() =>
                                      {
                                          DefaultFunctions.PropertyMaps[type].
                                              GetPropertyHolder(_property).
                                              SetObject(node, value);
                                      }, true);
        }

        public override string ToString()
        {
            return $"SetValueExec _resId:{_resId}, condition:{_condition}, _property:{_property}, _nodeType:{_nodeType}, _value:{_value}, _valueType:{_valueType}";
        }
    }
}
