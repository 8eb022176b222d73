// Stand-in for the framework's component field binding (SF.Common.UI.ComponentFieldAttribute): a UI control's field
// marked with a scene node's id holds that node of the control's scene, set before the control's InitializeComponents.
using System;
using System.Linq;
using System.Reflection;
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ComponentFieldAttribute : Attribute
    {
        public ComponentFieldAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; }

        /// <summary>Sets each marked field of the control to the node of its id in the scene.</summary>
        public static void Bind(object control, AbstractNode scene)
        {
            if (scene == null)
                return;
            var fields = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Select(f => (Field: f, Attribute: f.GetCustomAttribute<ComponentFieldAttribute>()))
                .Where(f => f.Attribute != null);
            foreach (var (field, attribute) in fields)
            {
                var find = typeof(AbstractNode).GetMethod(nameof(AbstractNode.FindById)).MakeGenericMethod(field.FieldType);
                field.SetValue(control, find.Invoke(scene, new object[] { attribute.Id }));
            }
        }
    }
}
