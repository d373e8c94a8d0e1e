// Stand-in for AutoCAD: Autodesk.AutoCAD.Customization, the customisation (CUI) file: menu groups,
// macros, double-click actions and the ribbon. The stand-in stores a CUI file as XML under its name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    public enum RibbonButtonStyle { SmallWithoutText = 0, SmallWithText = 1, LargeWithText = 2, LargeWithHorizontalText = 3 }
    public enum RibbonSplitButtonBehavior { SplitFollow = 0, SplitNoFollow = 1, DropDownFollow = 2, DropDownNoFollow = 3, SplitTextButton = 4, DropDownList = 5 }
    public enum RibbonSplitButtonListStyle { Icon = 0, IconText = 1, Descriptive = 2, List = 3 }

    public abstract class CustomizationElement
    {
        private static int _next;
        public string ElementID { get; set; } = "ID_" + (++_next).ToString("X");
        public string Name { get; set; } = "";
    }

    public class Macro
    {
        public string Name { get; set; } = "";
        public string Command { get; set; } = "";
        public string HelpString { get; set; } = "";
        public string SmallImage { get; set; } = "";
        public string LargeImage { get; set; } = "";
        public string TagValue { get; set; } = "";
    }

    public class MenuMacro : CustomizationElement
    {
        public MenuMacro() { }
        public Macro macro { get; set; } = new Macro();
    }

    public class MacroGroup : CustomizationElement
    {
        public MacroGroup() { }
        public MacroGroup(string name, MenuGroup parent) { Name = name; parent?.MacroGroups.Add(this); }
        public List<MenuMacro> MenuMacros { get; set; } = new List<MenuMacro>();

        public MenuMacro CreateMenuMacro(string name, string command, string tag)
        {
            var m = new MenuMacro { Name = name, macro = new Macro { Name = name, Command = command, TagValue = tag } };
            if (!string.IsNullOrEmpty(tag)) m.ElementID = tag;
            MenuMacros.Add(m);
            return m;
        }

        public MenuMacro CreateMenuMacro(string name, string command, string tag, string helpString, MacroType type, string smallImage, string largeImage, string labelId)
        {
            var m = CreateMenuMacro(name, command, tag);
            m.macro.HelpString = helpString;
            m.macro.SmallImage = smallImage;
            m.macro.LargeImage = largeImage;
            return m;
        }
    }

    public enum MacroType { Any = 0, Toolbar = 1, Menu = 2 }

    public class DoubleClickCmd
    {
        public DoubleClickCmd() { }
        public DoubleClickCmd(DoubleClickAction parent) { }
        public string MacroID { get; set; } = "";
    }

    public class DoubleClickAction : CustomizationElement
    {
        public DoubleClickAction() { }
        /// <summary>
        /// The owner is not used here: the new action is not added to owner.DoubleClickActions,
        /// unlike AutoCAD, where this constructor adds it to the menu group.
        /// </summary>
        public DoubleClickAction(MenuGroup owner, string name, string description, string dxfName, MenuMacro macro)
        {
            Name = name;
            Description = description;
            DxfName = dxfName;
            if (macro != null) DoubleClickCmd = new DoubleClickCmd(this) { MacroID = macro.ElementID };
        }
        public string Description { get; set; } = "";
        public string DxfName { get; set; } = "";
        public DoubleClickCmd DoubleClickCmd { get; set; }
    }

    public class DoubleClickCollection : List<DoubleClickAction> { }

    // ---- ribbon ----

    public abstract class RibbonItem : CustomizationElement
    {
        protected RibbonItem() { }
        protected RibbonItem(RibbonItem parent) { Parent = parent; }
        public string Text { get; set; } = "";
        public string TooltipTitle { get; set; } = "";
        /// <summary>The item this one belongs to (a panel's parent is none: see RibbonPanelSource.Root).</summary>
        [XmlIgnore] public RibbonItem Parent { get; set; }
    }

    public class RibbonCommandButton : RibbonItem
    {
        public RibbonCommandButton() { }
        public RibbonCommandButton(RibbonItem parent) : base(parent) { }
        public string MacroID { get; set; } = "";
        public RibbonButtonStyle ButtonStyle { get; set; } = RibbonButtonStyle.LargeWithText;
    }

    public class RibbonSeparator : RibbonItem
    {
        public RibbonSeparator() { }
        public RibbonSeparator(RibbonItem parent) : base(parent) { }
    }

    public class RibbonSplitButton : RibbonItem
    {
        public RibbonSplitButton() { }
        public RibbonSplitButton(RibbonItem parent) : base(parent) { }
        public RibbonSplitButtonBehavior Behavior { get; set; }
        public RibbonSplitButtonListStyle ListStyle { get; set; }
        public RibbonButtonStyle ButtonStyle { get; set; }
        public string SmallImage { get; set; } = "";
        public string LargeImage { get; set; } = "";
        [XmlArrayItem(typeof(RibbonCommandButton)), XmlArrayItem(typeof(RibbonSeparator))]
        public List<RibbonItem> Items { get; set; } = new List<RibbonItem>();
    }

    public class RibbonRow : RibbonItem
    {
        public RibbonRow() { }
        public RibbonRow(RibbonItem parent) : base(parent) { }
        [XmlArrayItem(typeof(RibbonCommandButton)), XmlArrayItem(typeof(RibbonSeparator)), XmlArrayItem(typeof(RibbonSplitButton)), XmlArrayItem(typeof(RibbonRowPanel))]
        public List<RibbonItem> Items { get; set; } = new List<RibbonItem>();
    }

    public class RibbonRowPanel : RibbonItem
    {
        public RibbonRowPanel() { }
        public RibbonRowPanel(RibbonItem parent) : base(parent) { }
        public List<RibbonRow> Items { get; set; } = new List<RibbonRow>();
    }

    public class RibbonPanelSource : RibbonItem
    {
        public RibbonPanelSource() { }
        public RibbonPanelSource(RibbonRoot parent) { Root = parent; }
        [XmlIgnore] public RibbonRoot Root { get; set; }
        public List<RibbonRow> Items { get; set; } = new List<RibbonRow>();
    }

    public class RibbonPanelSourceReference : RibbonItem
    {
        public RibbonPanelSourceReference() { }
        public RibbonPanelSourceReference(RibbonTabSource parent) : base(parent) { }
        public string PanelId { get; set; } = "";
    }

    public class RibbonTabSource : RibbonItem
    {
        public RibbonTabSource() { }
        public RibbonTabSource(RibbonRoot parent) { Root = parent; }
        [XmlIgnore] public RibbonRoot Root { get; set; }
        public List<RibbonPanelSourceReference> Items { get; set; } = new List<RibbonPanelSourceReference>();
    }

    public class RibbonRoot
    {
        public RibbonRoot() { }
        public RibbonRoot(MenuGroup parent) { Parent = parent; }
        [XmlIgnore] public MenuGroup Parent { get; set; }
        public List<RibbonTabSource> RibbonTabSources { get; set; } = new List<RibbonTabSource>();
        public List<RibbonPanelSource> RibbonPanelSources { get; set; } = new List<RibbonPanelSource>();
        public RibbonPanelSource FindPanel(string elementId) => RibbonPanelSources.FirstOrDefault(p => p.ElementID == elementId);
        public RibbonTabSource FindTab(string elementId) => RibbonTabSources.FirstOrDefault(t => t.ElementID == elementId);
    }

    public class MenuGroup : CustomizationElement
    {
        public MenuGroup() { RibbonRoot = new RibbonRoot(this); }
        public List<MacroGroup> MacroGroups { get; set; } = new List<MacroGroup>();
        public DoubleClickCollection DoubleClickActions { get; set; } = new DoubleClickCollection();
        public RibbonRoot RibbonRoot { get; set; }
        [XmlIgnore] public CustomizationSection CUIFile { get; internal set; }

        /// <summary>Sets the parent links after a read (they are not stored).</summary>
        internal void Link(CustomizationSection section)
        {
            CUIFile = section;
            RibbonRoot.Parent = this;
            foreach (var tab in RibbonRoot.RibbonTabSources)
            {
                tab.Root = RibbonRoot;
                foreach (var r in tab.Items) r.Parent = tab;
            }
            foreach (var panel in RibbonRoot.RibbonPanelSources)
            {
                panel.Root = RibbonRoot;
                foreach (var row in panel.Items) LinkRow(row, panel);
            }
        }

        private static void LinkRow(RibbonRow row, RibbonItem parent)
        {
            row.Parent = parent;
            foreach (var item in row.Items)
            {
                item.Parent = row;
                if (item is RibbonRowPanel p) foreach (var r in p.Items) LinkRow(r, p);
                if (item is RibbonSplitButton b) foreach (var i in b.Items) i.Parent = b;
            }
        }
    }

    /// <summary>A CUI file: opened from its file (or new and empty when there is none), saved as XML.</summary>
    public class CustomizationSection
    {
        public CustomizationSection() { MenuGroup = NewMenuGroup("Custom"); MenuGroup.Link(this); }

        public CustomizationSection(string fileName) : this(fileName, false) { }

        public CustomizationSection(string fileName, bool forceLoad)
        {
            CUIFileName = Path.GetFullPath(fileName);
            if (File.Exists(CUIFileName))
            {
                // The file is read as plain XML of the menu group. AutoCAD's .cuix files are zip
                // packages, so a file saved by AutoCAD will not deserialize here.
                using (var stream = File.OpenRead(CUIFileName))
                    MenuGroup = (MenuGroup)new XmlSerializer(typeof(MenuGroup)).Deserialize(stream);
            }
            else
                MenuGroup = NewMenuGroup(Path.GetFileNameWithoutExtension(fileName).ToUpperInvariant());
            MenuGroup.Link(this);
        }

        private static MenuGroup NewMenuGroup(string name)
        {
            var group = new MenuGroup { Name = name };
            new MacroGroup(name, group);
            return group;
        }

        public MenuGroup MenuGroup { get; private set; }
        public string MenuGroupName { get => MenuGroup.Name; set => MenuGroup.Name = value; }
        public string CUIFileName { get; private set; } = "";
        public string CUIFileBaseName => Path.GetFileNameWithoutExtension(CUIFileName);
        /// <summary>
        /// Always true here, unlike AutoCAD, which reports whether the section has changed since it
        /// was loaded or saved.
        /// </summary>
        public bool IsModified => true;

        public bool Save() => Save(true);
        public bool Save(bool saveAll)
        {
            if (string.IsNullOrEmpty(CUIFileName))
                throw new InvalidOperationException("The CUI section has no file name: use SaveAs.");
            return SaveAs(CUIFileName);
        }

        public bool SaveAs(string fileName)
        {
            var full = Path.GetFullPath(fileName);
            using (var stream = File.Create(full))
                new XmlSerializer(typeof(MenuGroup)).Serialize(stream, MenuGroup);
            CUIFileName = full;
            return true;
        }
    }
}
