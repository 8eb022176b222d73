// Stand-in for the Monosyne scene builder's property map (Monosyne.Scene.V3.Builders.V3.NodeFunctions.PropertyMap): a node
// type's properties by name; each holder reads or writes that property (or field) on the node given.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Monosyne.Scene.V3.Builders.V3.NodeFunctions
{
    public class PropertyMap
    {
        private readonly Dictionary<string, PropertyHolder> _holders = new Dictionary<string, PropertyHolder>();

        public PropertyMap(string nodeTypeName)
        {
            NodeTypeName = nodeTypeName;
        }

        public string NodeTypeName { get; }

        public PropertyHolder GetPropertyHolder(string name)
        {
            PropertyHolder holder;
            if (!_holders.TryGetValue(name, out holder))
                _holders[name] = holder = new PropertyHolder(name);
            return holder;
        }
    }

    public class PropertyHolder
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public PropertyHolder(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public object GetObject(object node)
        {
            var type = node.GetType();
            var property = type.GetProperty(Name, Members);
            if (property != null)
                return property.GetValue(node);
            var field = type.GetField(Name, Members);
            if (field != null)
                return field.GetValue(node);
            throw new MissingMemberException(type.Name, Name);
        }

        public void SetObject(object node, object value)
        {
            var type = node.GetType();
            var property = type.GetProperty(Name, Members);
            if (property != null)
            {
                property.SetValue(node, Convert.ChangeType(value, property.PropertyType));
                return;
            }
            var field = type.GetField(Name, Members);
            if (field != null)
            {
                field.SetValue(node, Convert.ChangeType(value, field.FieldType));
                return;
            }
            throw new MissingMemberException(type.Name, Name);
        }
    }
}
