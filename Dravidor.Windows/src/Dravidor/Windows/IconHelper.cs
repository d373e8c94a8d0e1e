/*
 * Keeps one process-wide map from product name to icon and applies it to forms. SetRegisteredIcon
 * takes the key from RegisteredProductName for a FormBase and from Form.ProductName otherwise. It
 * changes the form's icon only when one is registered, so unregistered forms keep their current
 * icon.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows;

/// <summary> Simplifies the showing of icons in our child windows (allowing showing a different icon in our child windows) </summary>
public static class IconHelper
{
    static Dictionary<string, Icon> s_dictionary = new Dictionary<string, Icon>();

    public static void RegisterIcon(string productName, Icon icon) =>
        s_dictionary[productName] = icon;

    public static Icon TryGetIcon(string productName)
    {
        // TryGetValue leaves icon null when the name is missing.
        s_dictionary.TryGetValue(productName, out var icon);
        return icon;
    }
    public static void SetRegisteredIcon(this Form form)
    {
        var formBase = form as FormBase;
        if (formBase is not null)
            SetRegisteredIcon(formBase, formBase.RegisteredProductName);
        else
            SetRegisteredIcon(form, form.ProductName);
    }
    public static void SetRegisteredIcon(this Form form, string productName)
    {
        var icon = TryGetIcon(productName);

        if (icon is not null)
            form.Icon = icon;
    }
}
