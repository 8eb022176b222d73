// 125/Wolf3Map's map popup: its scene binding, the generated InitializeComponents no file holds (its node fields are
// declared in BRITEVEX.Wolf3.UI.cs; the Grizzly King map's popup, of the same layout, binds its own by their ids). Each
// node field `_id` is set to the scene's node of that id nearest the root.
using System.Reflection;
using Monosyne.Scene.V3;

namespace BRITEVEX.Wolf3Map.UI
{
    public partial class Wolf3MapSelectionPopup
    {
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            foreach (var field in typeof(Wolf3MapSelectionPopup).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (!field.Name.StartsWith("_") || !typeof(AbstractNode).IsAssignableFrom(field.FieldType) || field.GetValue(this) != null)
                    continue;
                var node = _sceneObject?.FindById(field.Name.Substring(1));
                if (field.FieldType.IsInstanceOfType(node))
                    field.SetValue(this, node);
            }
        }
    }
}
