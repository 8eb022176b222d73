/*
 * Pushes a currency value into every view in the controller's view context, using reflection. For
 * each view, it calls a public ToggleComponent method with the component name and enabled flag if
 * the view has one. Then, if the view has a public property named fieldName, it converts the value
 * to that property's type and assigns it.
 */
using System;
using System.Linq;

using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.SecondCurrency.Command
{
    public class UpdateCurrencyViewByIdCommand
    {
        public void Execute(ControllerBase controller, bool isFeatureEnabled, string fieldName, string componentName, double value)
        {
            var ids = controller.ViewContext.UsedViewIds;
            foreach (var id in ids)
            {
                if (controller.ViewContext.View(id) is IView view)
                {
                    var methods = view.GetType().GetMethods();

                    // SingleOrDefault throws if a view exposes more than one public method named
                    // ToggleComponent.
                    var toggleMethod = methods.SingleOrDefault(w => w.Name == "ToggleComponent");
                    if (toggleMethod != null)
                    {
                        toggleMethod.Invoke(view, new object[] { componentName, isFeatureEnabled });
                    }

                    var valueField = view.GetType().GetProperties().SingleOrDefault(w => w.Name == fieldName);
                    if (valueField == null)
                    {
                        // Views without the named property are still toggled; only the value write
                        // is skipped.
                        continue;
                    }

                    Type propertyType = valueField.PropertyType;
                    // Example: 12.7 written to an int property becomes 13, because
                    // Convert.ChangeType rounds to the nearest integer.
                    object obj = Convert.ChangeType(value, propertyType);
                    valueField.SetValue(view, obj);
                }
            }
        }
    }
}
