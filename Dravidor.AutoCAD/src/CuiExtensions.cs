/*
 * Extension methods that each create a ribbon element, add it to its parent's Items and return it,
 * so calls chain from tab to panel, row, row panel and button. Tabs and panels get element ids
 * made from their names by Clean, and a panel source is stored in the root while its tab only
 * holds a reference to that id. To find the macro group, a button's parent is climbed through
 * Parent links up to the panel source and its menu group.
 */
using System;
using Autodesk.AutoCAD.Customization;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Builds a ribbon in a customisation section: tabs, panels, rows, buttons that run commands
    /// (each through a menu macro of the section's first macro group), split buttons, separators.
    /// </summary>
    public static class CuiExtensions
    {
        public static RibbonTabSource AddNewTab(this CustomizationSection section, string name)
        {
            var root = section.MenuGroup.RibbonRoot;
            // Names that differ only in non-letter characters, such as "My Tab" and "My-Tab", get
            // the same id "ID_TabMy_Tab".
            var tab = new RibbonTabSource(root) { Name = name, Text = name, ElementID = "ID_Tab" + Clean(name) };
            root.RibbonTabSources.Add(tab);
            return tab;
        }

        public static RibbonPanelSource AddNewPanel(this RibbonTabSource tab, string name)
        {
            var root = tab.Root;
            // The tab only refers to the panel through PanelId, so the ElementID has to be set
            // before the reference is made.
            var panel = new RibbonPanelSource(root) { Name = name, Text = name, ElementID = "ID_Panel" + Clean(name) };
            root.RibbonPanelSources.Add(panel);
            tab.Items.Add(new RibbonPanelSourceReference(tab) { PanelId = panel.ElementID });
            return panel;
        }

        public static RibbonRow AddNewRibbonRow(this RibbonPanelSource panel)
        {
            var row = new RibbonRow(panel);
            panel.Items.Add(row);
            return row;
        }

        /// <summary>
        /// Same as the panel-source overload, for a row panel nested in a row.
        /// </summary>
        public static RibbonRow AddNewRibbonRow(this RibbonRowPanel panel)
        {
            var row = new RibbonRow(panel);
            panel.Items.Add(row);
            return row;
        }

        /// <summary>
        /// A panel inside the row, whose own rows stack vertically.
        /// </summary>
        public static RibbonRowPanel AddNewPanel(this RibbonRow row)
        {
            var panel = new RibbonRowPanel(row);
            row.Items.Add(panel);
            return panel;
        }

        public static RibbonSeparator AddNewSeparator(this RibbonRow row)
        {
            var separator = new RibbonSeparator(row);
            row.Items.Add(separator);
            return separator;
        }

        /// <summary>
        /// The command is attached through a macro that NewButton makes or reuses.
        /// </summary>
        public static RibbonCommandButton AddNewButton(this RibbonRow row, string text, string name, string command, string description, string smallImage, string largeImage, RibbonButtonStyle style = RibbonButtonStyle.LargeWithText)
        {
            var button = NewButton(row, text, name, command, description, smallImage, largeImage, style);
            row.Items.Add(button);
            return button;
        }

        public static RibbonCommandButton AddNewButton(this RibbonSplitButton splitButton, string text, string name, string command, string description, string smallImage, string largeImage, RibbonButtonStyle style = RibbonButtonStyle.LargeWithText)
        {
            var button = NewButton(splitButton, text, name, command, description, smallImage, largeImage, style);
            splitButton.Items.Add(button);
            return button;
        }

        /// <summary>
        /// Uses the text as the tooltip title and leaves both images empty.
        /// </summary>
        public static RibbonSplitButton AddNewSplitButton(this RibbonRow row, string text, RibbonSplitButtonBehavior behavior, RibbonSplitButtonListStyle listStyle, RibbonButtonStyle style)
        {
            return AddNewSplitButton(row, text, text, null, null, behavior, listStyle, style);
        }

        public static RibbonSplitButton AddNewSplitButton(this RibbonRow row, string text, string description, RibbonSplitButtonBehavior behavior, RibbonSplitButtonListStyle listStyle, RibbonButtonStyle style)
        {
            return AddNewSplitButton(row, text, description, null, null, behavior, listStyle, style);
        }

        public static RibbonSplitButton AddNewSplitButton(this RibbonRow row, string text, string description, string smallImage, string largeImage, RibbonSplitButtonBehavior behavior, RibbonSplitButtonListStyle listStyle, RibbonButtonStyle style)
        {
            // Null images are stored as empty strings.
            var splitButton = new RibbonSplitButton(row)
            {
                Text = text,
                TooltipTitle = description,
                SmallImage = smallImage ?? string.Empty,
                LargeImage = largeImage ?? string.Empty,
                Behavior = behavior,
                ListStyle = listStyle,
                ButtonStyle = style,
            };
            row.Items.Add(splitButton);
            return splitButton;
        }

        /// <summary>
        /// The button and the macro "^C^C" + command it runs, with the button's help text and images.
        /// </summary>
        private static RibbonCommandButton NewButton(RibbonItem parent, string text, string name, string command, string description, string smallImage, string largeImage, RibbonButtonStyle style)
        {
            // Throws unless the item is rooted in a section's menu group, and that group must
            // already hold at least one macro group.
            var macroGroup = GetMenuGroup(parent).MacroGroups[0];
            // Macros are keyed by the command alone, e.g. "_LINE" gives "ID__LINE", so buttons
            // running the same command share one macro.
            var macroId = "ID_" + Clean(command);
            MenuMacro macro = null;
            // When a macro is reused it keeps its own name, description and images, and the values
            // passed here are not applied; if ids repeat, the last match is kept.
            foreach (var existing in macroGroup.MenuMacros)
                if (existing.ElementID == macroId)
                    macro = existing;
            if (macro == null)
                macro = macroGroup.CreateMenuMacro(name, "^C^C" + command, macroId, description, MacroType.Any, smallImage, largeImage, null);
            // The tooltip title is the button's name; the description goes only to the macro.
            return new RibbonCommandButton(parent) { Text = text, Name = name, TooltipTitle = name, MacroID = macro.ElementID, ButtonStyle = style };
        }

        private static MenuGroup GetMenuGroup(RibbonItem item)
        {
            // Climbs to the topmost item, which is accepted only if it is a RibbonPanelSource
            // whose root belongs to a menu group.
            while (item.Parent != null)
                item = item.Parent;
            var panel = item as RibbonPanelSource;
            if (panel == null || panel.Root == null || panel.Root.Parent == null)
                throw new InvalidOperationException("The ribbon item is not in a customisation section.");
            return panel.Root.Parent;
        }

        private static string Clean(string text)
        {
            // Null counts as empty, and every character that is not a letter or digit becomes '_',
            // e.g. "Draw 2D" gives "Draw_2D".
            var chars = (text ?? string.Empty).ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                if (!char.IsLetterOrDigit(chars[i]))
                    chars[i] = '_';
            return new string(chars);
        }
    }
}
