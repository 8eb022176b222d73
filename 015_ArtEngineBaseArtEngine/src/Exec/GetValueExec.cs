/*
 * Reads a value from a scene node and stores it through a data builder. OnExec checks the
 * condition and resolves the node by resource id. It then picks a property map by the configured
 * node type name and reads the first dot-separated segment of the property path through that map.
 * It can also read one field of that result by reflection. Each return path, whether the run is
 * skipped, fails or saves, calls context.Ended so the animation can continue.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ArtEngine.Base.ArtEngine.Builders.AnimationBuilder;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne;
using Monosyne.Defaults;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Comparers;
using Monosyne.Ext.Exceptions;
using Monosyne.Graphics;
using Monosyne.RenderAttributes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Builders.V3.NodeFunctions;
using Monosyne.Scene.V3.Desktops;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class GetValueExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _saveAs;
        private readonly string _resId;
        private readonly string _property;
        private readonly string _nodeType;
        private readonly IDataBuilder _builder;

        /// <summary>
        /// Maps the accepted node type names to indexes into
        /// NodeFunctions.DefaultFunctions.PropertyMaps. The lookup is case-sensitive, and a name
        /// not listed here is handled the same way as a missing resource.
        /// </summary>
        private Dictionary<string, int> NodeTypes = new Dictionary<string, int>()
        {
            {"AbstractNode", 0},
            {"ControlNode", 17},
            {"WidgetNode", 31},
            {"ProgressNode", 38},
            {"MultilineBitmapTextNode", 67},
        };

        public GetValueExec(string condition, string saveAs, string resId, string property, string nodeType, IDataBuilder builder,
            ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _saveAs = saveAs;
            _resId = resId;
            _property = property;
            _nodeType = nodeType;
            _builder = builder;
        }

        protected override async void OnExec(AnimationContext context)
        {
            base.OnExec(context);

            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            AbstractNode tryRes = await GetResource<AbstractNode>(_resId, context.Message);
            // An unknown _nodeType is reported with the same not-found exception as a missing
            // node, so the logged message names the resource even when the node exists.
            if (tryRes == null || !NodeTypes.ContainsKey(_nodeType))
            {
                Sender.SendCrashLog(this.ToString(), new NodeNotFoundException("Resource " + _resId + " is not found!"));
                context.Ended(context, this);

                return;
            }

            int key = NodeTypes[_nodeType];
            // Only the first two segments are used. For "Position.X", "Position" goes to the
            // property holder and "X" goes to reflection; a third segment is ignored.
            string[] properties = _property.Split(new[] { '.' });
            // The save key is resolved before reading, from the same message the condition was
            // checked against.
            string saveId = ModifyName(_saveAs, context.Message);
            object result;
            try
            {
                result = NodeFunctions.DefaultFunctions.PropertyMaps[key].GetPropertyHolder(properties[0]).GetObject(tryRes);

                if (properties.Length > 1)
                {
                    // Only public or non-public fields found by GetRuntimeField are reached here, not
                    // properties, and a missing field name ends the exec without saving.
                    result = result.GetType().GetRuntimeField(properties[1]).GetValue(result);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading, such as a property name unknown to the chosen map, is
                // logged and ends the exec without calling Save.
                Sender.SendCrashLog(this.ToString(), e);
                context.Ended(context, this);

                return;
            }

            // With a single segment, a null property value reaches Save as is. With two segments,
            // a null first value throws inside the try instead.
            _builder.Save(saveId, result);
            context.Ended(context, this);
        }

        public override string ToString()
        {
            return "GetValueExec " +
                "resId:" + _resId + ", " +
                "condition:" + _condition + ", " +
                "_saveAs:" + _saveAs + ", " +
                "_property:" + _property + ", " +
                "_nodeType:" + _nodeType;
        }
    }
}
