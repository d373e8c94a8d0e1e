/*
 * Sets up a product's UI infrastructure in one call. It runs the serialization workaround,
 * registers the global exception handler and the product's icon, and builds settings stores for
 * grids, check boxes, forms, details panes, preview handlers and split containers, each from the
 * company and product names with a ".config" suffix. The assembly overload takes both names from
 * the assembly. productName is the key that the icon and settings registrations use, so it must
 * match the name that forms later look up.
 */
using System.Reflection;

namespace Dravidor.Windows;

/// <summary> Simplified initialisation of UI infrastructure (form settings, icons, global exception handling etc.)</summary>
public static class InitialiseHelper
{
    public static void Initialise(Assembly assembly, System.Drawing.Icon icon) =>
        Initialise(assembly.GetCompany(), assembly.GetProduct(), icon);


    public static void Initialise(string companyName, string productName, System.Drawing.Icon icon)
    {
        Dravidor.Business.SerializationWorkaround.Init();

        UIHelper.RegisterExceptionHandler();

        IconHelper.RegisterIcon(productName, icon);
        // Grid.Manager is a single static slot, so a later call replaces it for every product,
        // while the stores below are registered per product.
        Grid.Manager = new SettingsGrid(companyName, productName, "Grid", ".config");
        ControlOwnerHelper.RegisterControlOwnerType(productName, typeof(System.Windows.Forms.Form));
        var settingsCheckBox = new SettingsCheckBox(companyName, productName, "CheckBox", ".config");
        var settingsForm = new SettingsForm(companyName, productName, "Form", ".config");
        var settingsDetailsPane = new SettingsDetailsPane(companyName, productName, "DetailsPane", ".config");
        var settingsPreviewHandler = new SettingsPreviewHandler(companyName, productName, "PreviewHandler", ".config");
        var settingsSplitContainer = new SettingsSplitContainer(companyName, productName, "SplitContainer", ".config");
        SettingsCheckBox.RegisterInstance(productName, settingsCheckBox);
        SettingsForm.RegisterInstance(productName, settingsForm);
        SettingsDetailsPane.RegisterInstance(productName, settingsDetailsPane);
        SettingsPreviewHandler.RegisterInstance(productName, settingsPreviewHandler);
        SettingsSplitContainer.RegisterInstance(productName, settingsSplitContainer);
    }
}
