/*
 * Keeps a list of registered owner types for each product name. Finds a control's owner by walking
 * up its Parent chain to the nearest ancestor whose type is, or derives from, one of those types.
 * GetTopLevelProductName is called again at each level, and a control whose product name has no
 * registered types gets no owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public static class ControlOwnerHelper
    {
        /// <summary>
        /// The owner types registered for one product name, in registration order.
        /// </summary>
        class ContainerControls : List<Type> { }

        private static Dictionary<string, ContainerControls> s_dictionary = new Dictionary<string, ContainerControls>();

        public static void RegisterControlOwnerType(string productName, Type containerControlType)
        {
            ContainerControls containerControls;
            if (!s_dictionary.TryGetValue(productName, out containerControls))
            {
                containerControls = new ContainerControls();
                s_dictionary.Add(productName, containerControls);
            }

            // Registering the same type twice for one product name leaves a single entry.
            if (containerControls.Contains(containerControlType))
                return;
            containerControls.Add(containerControlType);
        }

        public static Control GetOwner(Control control)
        {
            if (control == null)
                return null;

            string productName = control.GetTopLevelProductName();
            ContainerControls controlOwnerTypes;
            if (!s_dictionary.TryGetValue(productName, out controlOwnerTypes))
                return null;

            // Only ancestors are tested, never the control that was passed in.
            var parent = control.Parent;
            if (parent == null)
                return null;

            foreach (var controlType in controlOwnerTypes)
            {
                var parentControlType = parent.GetType();

                if (controlType.IsAssignableFrom(parentControlType))
                    return parent;
            }

            // No registered type matched this parent, so the search moves up from it. It ends with
            // null at a control that has no Parent.
            return GetOwner(parent);
        }

        public static string GetOwnerTypeName(Control control)
        {
            var owner = GetOwner(control);
            if (owner != null)
            {
                var type = owner.GetType();
                return type.Name;
            }

            return null;
        }
    }
}
