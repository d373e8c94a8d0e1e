/*
 * Static extension helpers for Windows Forms controls, covering binding sources, combo and text
 * boxes, menus, splitters, tree views, focus and drawing. Several helpers reach non-public
 * framework members through reflection: the Component.Events property, cached in a static field
 * and used by menu cloning to copy event handlers, plus the RadioButton SetStyle and Control
 * CreateControl methods. The tree helpers share a caller-supplied dictionary keyed by path
 * strings. It is built once from the existing nodes and passed through AddTreeNodes to
 * AddTreeNode, so a repeated path reuses its node instead of adding a duplicate. The combo data
 * source helpers pause the Text and SelectedValue bindings while items are swapped, then read them
 * back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace System.Windows.Forms
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Cache for the non-public Component.Events PropertyInfo. It stays null until the
        /// EventsPropertyInfo getter first looks it up, and is then reused for every component.
        /// </summary>
        static PropertyInfo s_eventsPropertyInfo;

        /// <summary>
        /// Win32 SendMessage with a bool wParam. Within this class it carries WM_SETREDRAW, where
        /// false turns redrawing off and true turns it back on.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        #region BindingSource

        /// <summary>
        /// True when DataSource holds a Type object itself (for example typeof(string), whose
        /// runtime type derives from Type) rather than a list instance; a List&lt;string&gt; gives
        /// false and a null DataSource gives false. A null bindingSource throws.
        /// </summary>
        public static bool IsDataSourceSystemType(this BindingSource bindingSource)
        {
            if (bindingSource.DataSource == null) return false;
            return typeof(Type).IsAssignableFrom(bindingSource.DataSource.GetType());
        }

        #endregion

        #region BindingSource
        /// <summary>
        /// A null sourceList yields an empty string; otherwise the list's Count becomes the total
        /// passed to the int overload.
        /// </summary>
        public static string FormatItemsShowing<T>(this BindingSource bindList, IList<T> sourceList, bool addLeadingSpace = true, bool wrapInBrackets = true)
        {
            if (sourceList == null) return String.Empty;

            return FormatItemsShowing(bindList, sourceList.Count, addLeadingSpace, wrapInBrackets);
        }

        /// <summary>
        /// Builds a "showing/total" label from the binding source's visible Count. For example,
        /// Count 3 and total 10 with both flags on gives " (3/10)", while Count 10 and total 10
        /// collapses to " (10)". A null bindList yields an empty string.
        /// </summary>
        public static string FormatItemsShowing(this BindingSource bindList, int total, bool addLeadingSpace = true, bool wrapInBrackets = true)
        {
            if (bindList == null) return String.Empty;

            int showing = bindList.Count;
            string result = string.Empty;
            if (showing == total)
                result = showing.ToString();
            else
                result = showing.ToString() + "/" + total.ToString();

            if (wrapInBrackets)
                result = "(" + result + ")";

            if (addLeadingSpace)
                result = " " + result;

            return result;
        }

        /// <summary>
        /// Collects the Id of each list item that implements IHasId, in list order and keeping
        /// duplicates; other items are skipped silently. A null List gives an empty array, but a
        /// null bindingSource throws.
        /// </summary>
        public static Guid[] GetIds(this BindingSource bindingSource)
        {
            List<Guid> list = new List<Guid>();
            if (bindingSource.List != null)
            {
                foreach (var item in bindingSource.List)
                {
                    var obj = item as IHasId;
                    if (obj != null)
                    {
                        list.Add(obj.Id);
                    }
                }
            }
            return list.ToArray();
        }

        #endregion

        #region ComboBox

        /// <summary>
        /// Default overload: with no selection, AllLower and AllUpper affect only the character
        /// after the caret.
        /// </summary>
        public static void ChangeCase(this ComboBox cbo, ChangeCaseEnum changeCase) { ChangeCase(cbo, changeCase, false); }
        /// <summary>
        /// With a selection, only the selected text is recased, through SelectedText. Without one,
        /// FirstCharUpper and TitleCase recase the whole text, while AllLower and AllUpper recase
        /// either the whole text or the one character after the caret, moving the caret past it.
        /// Repeated presses therefore walk along the text. For example, "abc" with the caret at 1
        /// and AllUpper becomes "aBc" with the caret at 2. Any other case value leaves the text
        /// unchanged when nothing is selected. The control is focused at the end.
        /// </summary>
        public static void ChangeCase(this ComboBox cbo, ChangeCaseEnum changeCase, bool changeAllIfNoSelection)
        {
            // The selection is captured before any Text assignment, because assigning Text moves
            // the caret; both values are restored at the end.
            int length = cbo.SelectionLength;
            int start = cbo.SelectionStart;

            if (length > 0)
                cbo.SelectedText = cbo.SelectedText.ChangeCase(changeCase);

            else
            {
                switch (changeCase)
                {
                    case ChangeCaseEnum.FirstCharUpper:
                    case ChangeCaseEnum.TitleCase:
                        ChangeCaseAllText(cbo, changeCase); break;

                    case ChangeCaseEnum.AllLower:
                    case ChangeCaseEnum.AllUpper:
                        if (changeAllIfNoSelection)
                            ChangeCaseAllText(cbo, changeCase);
                        else
                        {
                            // When the caret is at the end of the text there is no character after
                            // it, so nothing changes and start stays where it was.
                            if (cbo.Text.Length > start)
                            {
                                string val = cbo.Text;

                                // Splices the recased character back in. For "abc" with start 1,
                                // pre is "a", curr is "B" and pos is "c".
                                string pre = val.Substring(0, start);
                                string curr = val[start].ToString().ChangeCase(changeCase);
                                string pos = val.Substring(start + 1);
                                val = pre + curr + pos;

                                cbo.Text = val;
                                if (start == 0)
                                    cbo.Text = val;

                                // Moves the caret past the character just recased, so the next
                                // press handles the following character.
                                start++;
                            }
                        }

                        break;

                }

            }
            // Focus is taken before SelectionStart and SelectionLength are restored, so the
            // restored selection is the one the user sees.
            if (!cbo.Focused)
                cbo.Focus();

            cbo.SelectionStart = start;
            cbo.SelectionLength = length;
        }

        /// <summary>
        /// Recases the entire combo text in one step; callers restore the caret afterwards.
        /// </summary>
        static void ChangeCaseAllText(ComboBox cbo, ChangeCaseEnum changeCase)
        {
            var val = cbo.Text.ChangeCase(changeCase);
            cbo.Text = val;
            cbo.Text = val; //seems to need done twice    
        }
        #endregion

        #region TextBox
        /// <summary>
        /// Default overload: with no selection, AllLower and AllUpper affect only the character
        /// after the caret.
        /// </summary>
        public static void ChangeCase(this TextBox txt, ChangeCaseEnum changeCase){ ChangeCase(txt, changeCase, false); }
        /// <summary>
        /// Follows the same steps as the ComboBox overload: selected text only, whole text, or the
        /// single character after the caret, and then the caret advances. The only difference is
        /// that Text is assigned once here.
        /// </summary>
        public static void ChangeCase(this TextBox txt, ChangeCaseEnum changeCase, bool changeAllIfNoSelection)
        { 
            int length = txt.SelectionLength;
            int start = txt.SelectionStart;

            if (length > 0)
                txt.SelectedText = txt.SelectedText.ChangeCase(changeCase);

            else
            {
                switch (changeCase)
                {
                    case ChangeCaseEnum.FirstCharUpper:
                    case ChangeCaseEnum.TitleCase:
                        txt.Text = txt.Text.ChangeCase(changeCase); break;

                    case ChangeCaseEnum.AllLower:
                    case ChangeCaseEnum.AllUpper:
                        if (changeAllIfNoSelection)
                            txt.Text = txt.Text.ChangeCase(changeCase);
                        else
                        {
                            // Caret at the end of the text means there is no character to recase;
                            // the text and caret are left as they are.
                            if (txt.Text.Length > start)
                            {
                                string val = txt.Text;

                                string pre = val.Substring(0, start);
                                string curr = val[start].ToString().ChangeCase(changeCase);
                                string pos = val.Substring(start + 1);

                                txt.Text = pre + curr + pos; ;
                                start++;
                            }
                        }

                        break;

                }

            }
            // Focusing first means the restored selection lands on an active control.
            if (!txt.Focused)
                txt.Focus();

            txt.SelectionStart = start;
            txt.SelectionLength = length;
        }
        #endregion

        #region New extensions for Dravidor
        /// <summary>
        /// Merges the current items and newValues in a SortedDictionary, which drops equal items
        /// and orders the rest by T's default comparer. For example, existing {"b","a"} plus new
        /// {"c","a"} gives {"a","b","c"}. A DataSource that is not an IEnumerable&lt;T&gt;,
        /// including null or a BindingSource, leaves the combo untouched. Null items throw, as
        /// SortedDictionary rejects null keys.
        /// </summary>
        public static void AddToDataSource<T>(this ComboBox comboBox, IEnumerable<T> newValues)
        {
            var dataSource = comboBox.DataSource as IEnumerable<T>;
            if (dataSource == null) return;

            // Using the item as both key and value means a duplicate simply overwrites its earlier
            // entry instead of throwing.
            var all = new SortedDictionary<T, T>();
            foreach (T item in dataSource)
            {
                all[item] = item;
            }

            foreach (T item in newValues)
            {
                all[item] = item;
            }

            // The keys come out in sorted order as a new array, which is then swapped in with the
            // combo's bindings paused.
            var newDataSource = all.Keys.ToArray();
            SuspendBindingsAndSetDataSource(comboBox, newDataSource);
        }

        /// <summary>
        /// Convenience overload that always takes the direct-assignment path.
        /// </summary>
        public static void SetDataSource(this ComboBox comboBox, object dataSource)
        {
            SetDataSource(comboBox, null, dataSource);
        }

        /// <summary>
        /// With a BindingSource, the list is replaced while ListChanged notifications are off. The
        /// combo is then attached to the binding source, or, if it is already attached, told once
        /// through ResetBindings(false) that the list changed. Without one, the list is assigned
        /// directly and the selection cleared. A DisplayValueItems source also sets the Display and
        /// Value member names.
        /// </summary>
        public static void SetDataSource(this ComboBox comboBox, BindingSource bindingSource, object dataSource)
        {
            if (bindingSource != null)
            {
                // Turning ListChanged off stops the DataSource replacement from notifying the
                // combo with a half-updated state; the single refresh comes from the attach or
                // ResetBindings below.
                bindingSource.RaiseListChangedEvents = false;
                bindingSource.DataSource = dataSource;
                bindingSource.RaiseListChangedEvents = true;

                // Assigning the same BindingSource again would not rebuild the item list, so an
                // already attached source is refreshed through ResetBindings instead.
                if (comboBox.DataSource != bindingSource)
                    comboBox.DataSource = bindingSource;
                else
                    bindingSource.ResetBindings(false);
            }
            else
            {
                comboBox.DataSource = dataSource;
                // Clears the selection left after assigning the list, so no item starts out
                // selected.
                comboBox.SelectedIndex = -1;
            }

            // The check looks at the object passed in, not at the BindingSource, so the member
            // names are set for either path.
            if (dataSource is DisplayValueItems)
            {
                comboBox.DisplayMember = nameof(DisplayValueItem.Display);
                comboBox.ValueMember = nameof(DisplayValueItem.Value);
            }
        }

        /// <summary>
        /// Convenience overload without a BindingSource.
        /// </summary>
        public static void SuspendBindingsAndSetDataSource(this ComboBox comboBox, object dataSource)
        {
            SuspendBindingsAndSetDataSource(comboBox, null, dataSource);
        }

        /// <summary>
        /// Switches the Text and SelectedValue bindings to DataSourceUpdateMode.Never while the
        /// list is replaced, so the interim text and value the combo shows are not written back to
        /// the bound object. Each binding's original mode is then restored, and ReadValue copies
        /// the bound object's value back into the control. A property with no binding is skipped on
        /// both sides.
        /// </summary>
        public static void SuspendBindingsAndSetDataSource(this ComboBox comboBox, BindingSource bindingSource, object dataSource)
        {
            // The DataBindings indexer returns null for a property with no binding, which the null
            // checks below rely on.
            Binding textBinding = comboBox.DataBindings["Text"];
            Binding valueBinding = comboBox.DataBindings["SelectedValue"];

            // These defaults are only placeholders for bindings that do not exist; they are never
            // written back.
            var textMode = DataSourceUpdateMode.Never;
            var valueMode = DataSourceUpdateMode.Never;

            if (textBinding != null)
            {
                textMode = textBinding.DataSourceUpdateMode;
                textBinding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            }
            if (valueBinding != null)
            {
                valueMode = valueBinding.DataSourceUpdateMode;
                valueBinding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            }

            SetDataSource(comboBox, bindingSource, dataSource);

            if (textBinding != null)
            {
                textBinding.DataSourceUpdateMode = textMode;
                textBinding.ReadValue();
            }
            if (valueBinding != null)
            {
                valueBinding.DataSourceUpdateMode = valueMode;
                valueBinding.ReadValue();
            }
        }

        /// <summary>
        /// Widens the drop-down so the widest item's text fits, and never narrows it below the
        /// current DropDownWidth. When there are more items than MaxDropDownItems, the list will
        /// scroll, so the scroll bar width is added to each measurement. For example, 12 items with
        /// MaxDropDownItems 8, a widest text of 150 px and a 17 px bar give 167. Items that are not
        /// of type T throw on the cast.
        /// </summary>
        public static void SetDropDownWidthToFitAllItems<T>(this ComboBox comboBox, Func<T, string> getDisplayValue)
        {
            var items = comboBox.Items;
            if (items.Count == 0) return;

            int width = comboBox.DropDownWidth;
            var font = comboBox.Font;

            int vertScrollBarWidth = items.Count > comboBox.MaxDropDownItems
                                    ? SystemInformation.VerticalScrollBarWidth : 0;

            // The Graphics object is used only to measure strings in the combo's font and is
            // disposed by the using block; measured widths are truncated to whole pixels.
            using (Graphics g = comboBox.CreateGraphics())
            {
                foreach (T item in items)
                {
                    string displayValue = getDisplayValue(item);
                    int itemWidth = (int)g.MeasureString(displayValue, font).Width
                                    + vertScrollBarWidth;
                    
                    if (width < itemWidth) width = itemWidth;
                }

                comboBox.DropDownWidth = width;
            }
        }

        /// <summary>
        /// Null when there is no SelectedValue; otherwise the value's ToString.
        /// </summary>
        public static string StringValue(this ComboBox cbo)
        {
            var value = cbo.SelectedValue;
            if (value == null) return null;
            return value.ToString();
        }

        /// <summary>
        /// A null SelectedValue becomes an empty Text. The assignment is skipped when Text already
        /// matches.
        /// </summary>
        public static void CopyStringValueToText(this ComboBox cbo)
        {
            string value = cbo.StringValue() ?? string.Empty;
            if (cbo.Text != value) cbo.Text = value;
        }
        #endregion

        #region Button popup menu
        
        /// <summary>
        /// Opens the menu just below the button. With alignRight, x is btn.Width - menu.Width,
        /// which lines up the right edges; a 100 px button with a 160 px menu gives x = -60, so the
        /// menu extends 60 px to the left.
        /// </summary>
        public static void Show(this ToolStripDropDown menu, Button btn, bool alignRight = false)
        {
            // Somehow the menu does not appear unless AutoSize is toggled
            menu.AutoSize = !menu.AutoSize; 
            // The second toggle returns AutoSize to its original value, so the property ends
            // unchanged.
            menu.AutoSize = !menu.AutoSize;

            if (alignRight)
                menu.Show(btn, btn.Width - menu.Width, btn.Height);
            else
                menu.Show(btn, 0, btn.Height);
        } 

        #endregion

        #region ContainerControl

        /// <summary>
        /// Overload with no minimum width.
        /// </summary>
        public static void AutoSizeToFitGrid(this ContainerControl control, DataGridView grid, bool addBlankFillColumn)
        { AutoSizeToFitGrid(control, grid, 0, addBlankFillColumn); }

        /// <summary>
        /// Resizes the container by the difference between the grid's content size and its current
        /// size. Height uses the summed row height; width uses the summed column widths plus 12.
        /// For example, a 500x400 container holding a 480x300 grid with 200 px of rows and 600 px
        /// of columns becomes 632x300. Each dimension is capped at 640, minWidth is applied last
        /// and only to width, and the optional blank fill column is added after resizing.
        /// </summary>
        public static void AutoSizeToFitGrid(this ContainerControl control, DataGridView grid, int minWidth, bool addBlankFillColumn)
        {
            // GetRowsHeight with DataGridViewElementStates.None applies no state filter, so every
            // row counts.
            int gridHeight = grid.Rows.GetRowsHeight(DataGridViewElementStates.None);
            int height = control.Height + gridHeight - grid.Height;

            // A FixedSingle border adds 2 pixels to the height.
            if (grid.BorderStyle == BorderStyle.FixedSingle) height += 2;

            int gridWidth = 12;
            foreach (DataGridViewColumn col in grid.Columns)
                gridWidth += col.Width;

            int width = control.Width + gridWidth - grid.Width;

            // Once the height is capped, the rows will need a vertical scroll bar, so the width
            // grows by its width. This check runs before the width cap, so both caps can end up
            // applying.
            if (height > 640)
            {
                height = 640;
                width += SystemInformation.VerticalScrollBarWidth;
            }

            // Likewise, a capped width makes room for a horizontal scroll bar by adding its
            // height.
            if (width > 640)
            {
                width = 640;
                height += SystemInformation.HorizontalScrollBarHeight;
            }

            // The minimum width wins over the 640 cap, so a minWidth above 640 produces a wider
            // container.
            if (width < minWidth) width = minWidth;

            control.Height = height;
            control.Width = width;
            if (addBlankFillColumn) DravidorWindowsDataGridViewExtensions.AddBlankFillColumn(grid);
        }
        #endregion

        #region Color
        /// <summary>
        /// Climbs the parent chain until a non-transparent BackColor is found. A transparent
        /// control with no parent falls back to SystemColors.Window if it is a TabPage, and to
        /// SystemColors.Control otherwise.
        /// </summary>
        public static Color BackColorNonTransparent(this Control ctl)
        {
            if (ctl.BackColor != Color.Transparent) return ctl.BackColor;
            if (ctl.Parent != null) return ctl.Parent.BackColorNonTransparent();

            if (ctl is TabPage) return SystemColors.Window;

            return SystemColors.Control;

        }
        #endregion

        #region CreateControl
        /// <summary>
        /// Looks up a non-public instance method named CreateControl on the control's runtime type
        /// and invokes it with the single argument true. Any failure, such as no matching method
        /// (null method), ambiguous overloads or an exception thrown by the call, is caught and
        /// passed to Dump, so callers never see an exception.
        /// </summary>
        public static void TryCreateControl(Control control)
        {
            try
            {
                MethodInfo method = control.GetType().GetMethod("CreateControl", BindingFlags.NonPublic | BindingFlags.Instance);
                ParameterInfo[] parameters = method.GetParameters();
                method.Invoke(control, new object[] { true });
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        #endregion
        #region ErrorProvider
        /// <summary>
        /// True only for a left-button event on a data row; RowIndex -1 is the column header row.
        /// </summary>
        public static bool IsMouseButtonLeftAndRowIndexData(this DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return false;
            if (e.RowIndex < 0) return false;

            return true;
        }

        /// <summary>
        /// Pads the error icon a million pixels away from the control, which pushes it out of view;
        /// the error itself remains set on the provider.
        /// </summary>
        public static void HideIcon(this ErrorProvider value, Control control)
        {
            value.SetIconPadding(control, 1000 * 1000);
        }
        #endregion

        #region LostFocus
        /// <summary>
        /// Waits the given delay without blocking, then focuses the control. Awaiting resumes on
        /// the captured synchronization context, so when called from the UI thread, Focus runs
        /// there.
        /// </summary>
        public async static Task FocusAfterDelayAsync(this Control control, int millisecondsDelay = 100)
        {
            await Task.Delay(millisecondsDelay);
            control.Focus();
        }

        /// <summary>
        /// Subscribes the handler on the control and on every descendant that exists at call time.
        /// Controls added later are not covered, and calling this twice subscribes the handler
        /// twice.
        /// </summary>
        public static void SubscribeLostFocus(this Control control, EventHandler onLostFocus)
        {
            control.LostFocus += onLostFocus;

            foreach (Control child in control.Controls)
                SubscribeLostFocus(child, onLostFocus);
        }

        /// <summary>
        /// Depth-first search that stops at the first focused control found in the subtree.
        /// </summary>
        public static bool IsFocusedOrChildControlFocused(this Control control)
        {
            if (control.Focused) return true;

            foreach (Control child in control.Controls)
            {
                if (child.IsFocusedOrChildControlFocused()) return true;
            }

            return false;
        }

        /// <summary>
        /// Follows ActiveControl down through nested containers to the innermost active control. A
        /// non-container control returns itself, and a container with no ActiveControl makes the
        /// result null.
        /// </summary>
        public static Control GetFocusedControl(this Control control)
        {
            var container = control as IContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }

        #endregion

        #region Control Parents
        /// <summary>
        /// The control itself is the first candidate, so a control that is already a T returns
        /// itself; otherwise the nearest ancestor of type T is returned, or null if none.
        /// </summary>
        public static T GetAncestorAs<T>(this Control ctl) where T : class
        {
            for (; ctl != null; ctl = ctl.Parent)
            {
                var result = ctl as T;
                if (result != null) return result;
            }

            return null;
        }

        #endregion

        #region Component

        /// <summary>
        /// Reads the protected Events list of any Component through the cached reflected property.
        /// </summary>
        static EventHandlerList GetEventHandlerList(Component component)
        {
            return (EventHandlerList)EventsPropertyInfo.GetValue(component, null);
        }

        /// <summary>
        /// Lazily caches the PropertyInfo on first access.
        /// </summary>
        static PropertyInfo EventsPropertyInfo
        {
            get
            {
                if (s_eventsPropertyInfo == null)
                    s_eventsPropertyInfo =
                    typeof(Component).GetProperty("Events",
                        BindingFlags.NonPublic | BindingFlags.Instance);

                return s_eventsPropertyInfo;
            }
        }
        #endregion

        #region ControlExtensions
        /// <summary>
        /// Starts at the parent, so the control itself is never returned even if it is a
        /// UserControl. Returns the nearest UserControl above it, or null when the control is null
        /// or none exists.
        /// </summary>
        public static UserControl GetParentUserControl(this Control control)
        {
            if (control == null) return null;

            var parent = control.Parent;
            if (parent == null) return null;

            var result = parent as UserControl;
            if (result != null) return result;

            return GetParentUserControl(parent);
        } 
        #endregion

        #region Form ProductName
        /// <summary>
        /// Climbs until it reaches a Form or a parentless control. At that point a FormBase
        /// supplies its RegisteredProductName, and anything else supplies its ProductName.
        /// </summary>
        public static string GetTopLevelProductName(this Control control)
        {
            if (control.Parent == null || control is Form)
            {
                var @base = control as FormBase;
                if (@base != null) return @base.RegisteredProductName;
                return control.ProductName;
            }

            return control.Parent.GetTopLevelProductName();
        } 
        #endregion

        #region ListBox SetWidthToFitAllItems
        /// <summary>
        /// Widens the list box to fit the widest item text and never narrows it. A vertical scroll
        /// bar is assumed when Items.Count * ItemHeight exceeds the current Height; for example, 20
        /// items at 13 px give 260 px, which exceeds a height of 200, so the bar width is added.
        /// Items not of type T throw on the cast.
        /// </summary>
        public static void SetWidthToFitAllItems<T>(this ListBox listBox, Func<T, string> getDisplayValue)
        {
            var items = listBox.Items;
            if (items.Count == 0) return;

            int width = listBox.Width;
            Font font = listBox.Font;

            int requiredHeight = (items.Count * listBox.ItemHeight);

            int vertScrollBarWidth = requiredHeight > listBox.Height
                                    ? SystemInformation.VerticalScrollBarWidth : 0;

            using (Graphics g = listBox.CreateGraphics())
            {
                foreach (T item in items)
                {
                    string displayValue = getDisplayValue(item);
                    int itemWidth = (int)g.MeasureString(displayValue, font).Width
                                    + vertScrollBarWidth;

                    if (width < itemWidth) width = itemWidth;
                }

                listBox.Width = width;
            }
        }
        #endregion

        #region RadioButton
        /// <summary>
        /// Cached reflected SetStyle method, looked up on first use by
        /// EnableMouseDoubleClickEvents.
        /// </summary>
        static MethodInfo s_radioButtonSetStyle;
        /// <summary>
        /// Invokes the protected SetStyle to turn on StandardClick and StandardDoubleClick
        /// together, since StandardDoubleClick is ignored unless StandardClick is also set. If the
        /// method cannot be found, nothing happens.
        /// </summary>
        public static void EnableMouseDoubleClickEvents(this RadioButton ctl)
        {
            if (s_radioButtonSetStyle == null)
                s_radioButtonSetStyle = typeof(RadioButton).GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);


            if (s_radioButtonSetStyle != null)
            {
                var args = new object[] { ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true };
                s_radioButtonSetStyle.Invoke(ctl, args);
            }
        }
        #endregion

        #region PictureBox
        /// <summary>
        /// No image means no change. An image larger than the box in either dimension is zoomed to
        /// fit with its aspect ratio kept, so 800x600 in a 400x400 box zooms. A smaller image is
        /// shown centred at its natural size.
        /// </summary>
        public static void SetSizeModeToFitImage(this PictureBox pictureBox)
        {
            var image = pictureBox.Image;
            if (image == null) return;

            if (image.Width > pictureBox.Width || image.Height > pictureBox.Height)
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            else
                pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
        }
        #endregion

        #region PreventAnnoyingBeeps
        /// <summary>
        /// Multiline text boxes keep Enter so it can insert a new line.
        /// </summary>
        public static bool PreventAnnoyingBeeps(this TextBox textBox, KeyPressEventArgs e)
        {
            return PreventAnnoyingBeeps(e, textBox.Multiline);
        }

        /// <summary>
        /// Marks Enter (single-line only) and Escape (character 27) as handled, so the text box
        /// does not process them, and returns true in those cases. All other keys return false with
        /// Handled untouched.
        /// </summary>
        public static bool PreventAnnoyingBeeps(this KeyPressEventArgs e, bool isTextBoxMultiline = false)
        {
            if (!isTextBoxMultiline && e.KeyChar == '\r')
            {
                e.Handled = true;
                return true;
            }
            if (e.KeyChar == 27)
            {
                e.Handled = true;
                return true;
            }

            return false;
        } 
        #endregion

        #region ShortcutKeys
        /// <summary>
        /// KeyData includes the modifier flags, so this equality matches exactly Ctrl+A;
        /// Ctrl+Shift+A does not match. The same exact-match rule holds for each shortcut test
        /// below.
        /// </summary>
        public static bool IsSelectAllShortcut(this KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.A);
        }

        /// <summary>
        /// Ctrl+U without Shift maps to lower case; Ctrl+Shift+U below maps to upper case.
        /// </summary>
        public static bool IsChangeCaseLowerShortcut(this KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.U);
        }

        public static bool IsChangeCaseUpperShortcut(this KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.Shift | Keys.U);
        }

        public static bool IsChangeCaseSentenceShortcut(this KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.Shift | Keys.S);
        }

        public static bool IsChangeCaseTitleShortcut(this KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.Shift | Keys.T);
        }

        /// <summary>
        /// Plain static method rather than an extension; the overload below tests a raw Keys value
        /// for the same Ctrl+O.
        /// </summary>
        public static bool IsOpenShortcut(KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.O);
        }

        public static bool IsOpenShortcut(Keys keyData)
        {
            return keyData == (Keys.Control | Keys.O);
        }
        
        /// <summary>
        /// Matches exactly Ctrl+Shift+O.
        /// </summary>
        public static bool IsLaunchAutoCADShortcut(KeyEventArgs e)
        {
            return e.KeyData == (Keys.Control | Keys.Shift | Keys.O);
        }

        /// <summary>
        /// Any one of F3, Ctrl+E or Ctrl+F counts as the search shortcut.
        /// </summary>
        public static bool IsSearchShortcut(this KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F3: 
                case Keys.Control | Keys.E: 
                case Keys.Control | Keys.F:
                    return true;
            }
            return false;
        } 
        #endregion

        #region SplitContainer
        /// <summary>
        /// Defaults to a 40 percent first panel with no minimum heights.
        /// </summary>
        public static void SetDistanceAndUnFixSplitter(this SplitContainer split)
        { SetDistanceAndUnFixSplitter(split, 40, 0, 0); }

        public static void SetDistanceAndUnFixSplitter(this SplitContainer split, int panel1Percent)
        { SetDistanceAndUnFixSplitter(split, panel1Percent, 0, 0); }

        /// <summary>
        /// Sizes the first panel as a percentage of the container Height. If that leaves the second
        /// panel below its minimum, the first panel shrinks to make room; the first panel's minimum
        /// is applied last and wins any conflict. For example, Height 500, 40 percent and a 4 px
        /// splitter give 200 and 296, but a panel2MinHeight of 350 lowers panel1 to 146. The
        /// splitter is then unlocked and the container enabled.
        /// </summary>
        public static void SetDistanceAndUnFixSplitter(this SplitContainer split
                                                        , int panel1Percent
                                                        , int panel1MinHeight
                                                        , int panel2MinHeight)
        {
            int panel1Height = split.Height * panel1Percent / 100;
            int panel2Height = split.Height - panel1Height - split.SplitterWidth;
            if (panel2Height < panel2MinHeight)
                panel1Height = split.Height - panel2MinHeight - split.SplitterWidth;
            
            if (panel1Height < panel1MinHeight) panel1Height = panel1MinHeight;

            // The boolean result is ignored; the splitter is unlocked and enabled whether or not
            // the distance could be applied.
            split.TrySetSplitterDistance(panel1Height);

            split.IsSplitterFixed = false;
            split.Enabled = true;
        }

        /// <summary>
        /// Negative values return false without touching the splitter. Otherwise the value is
        /// clamped on the orientation's axis (Width when Vertical, Height otherwise) so that both
        /// panels keep their MinSize, with Panel1MinSize applied last. For example, Width 300,
        /// Panel2MinSize 50, a 4 px splitter and value 280 gives 246. An exception from setting
        /// SplitterDistance returns false.
        /// </summary>
        public static bool TrySetSplitterDistance(this SplitContainer split, int value)
        {
            if (value < 0) return false;
            try
            {
                if (split.Orientation == Orientation.Vertical)
                {
                    if (value + split.SplitterWidth > split.Width - split.Panel2MinSize)
                        value = split.Width - split.Panel2MinSize - split.SplitterWidth;
                    if (value < split.Panel1MinSize)
                        value = split.Panel1MinSize;
                    split.SplitterDistance = value;
                }
                else
                {
                    if (value + split.SplitterWidth > split.Height - split.Panel2MinSize)
                        value = split.Height - split.Panel2MinSize - split.SplitterWidth;
                    if (value < split.Panel1MinSize)
                        value = split.Panel1MinSize;
                    split.SplitterDistance = value;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Suspend and resume drawing

        /// <summary>
        /// Win32 message number for WM_SETREDRAW.
        /// </summary>
        const int WM_SETREDRAW = 11;

        /// <summary>
        /// Stops the control from repainting until ResumeDrawing. Reading Handle creates the window
        /// handle if it does not exist yet, and a disposed control is ignored. Calls are not
        /// counted, so a single ResumeDrawing re-enables drawing after any number of suspends.
        /// </summary>
        public static void SuspendDrawing(this Control control)
        {
            if (control.IsDisposed) return;
            SendMessage(control.Handle, WM_SETREDRAW, false, 0);
        }

        public static void ResumeDrawing(this Control control)
        {
            if (control.IsDisposed) return;
            // Refresh is needed after re-enabling, because updates made while drawing was off were
            // never painted.
            SendMessage(control.Handle, WM_SETREDRAW, true, 0);
            control.Refresh();
        }
        #endregion

        #region TabControl ForceRefresh

        /// <summary>
        /// Navigated to a different tab page and back.
        /// </summary>
        public static void ForceRefresh(this TabControl tabs)
        {
            // With zero or one page there is no other page to switch to, so nothing happens.
            if (tabs.TabPages.Count <= 1) return;

            tabs.SuspendLayout();
            try
            {
                int currentIndex = tabs.SelectedIndex;
                // Selects another page and then the original one; for example, index 0 goes 1 then
                // 0, and index 2 goes 0 then 2. Layout stays suspended in between and is resumed
                // in the finally block even if a selection change throws.
                tabs.SelectedIndex = currentIndex == 0 ? 1 : 0;
                tabs.SelectedIndex = currentIndex;
            }
            finally
            {
                tabs.ResumeLayout();
            }
        }
        #endregion

        #region TabPage Image
        /// <summary>
        /// Each call appends the image to the list, even if it is already there, and points the tab
        /// at that last index.
        /// </summary>
        public static void SetImage(this TabPage tab, ImageList imageList, Image image)
        {
            imageList.Images.Add(image);
            tab.ImageIndex = imageList.Images.Count - 1;
        } 
        #endregion

        #region TabPages
        /// <summary>
        /// Adds the page only if it is not already in the collection, so repeated calls do not add
        /// it twice.
        /// </summary>
        public static void AddIfNotContains(this TabControl.TabPageCollection tabPages, TabPage tab)
        {
            if (!tabPages.Contains(tab)) tabPages.Add(tab);
        }
        #endregion

        #region ToolStripMenuItem

        /// <summary>
        /// Creates a menu item with the button's text, image and the given click handler, and
        /// appends it.
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button,
            EventHandler onClick)
        {
            var menu = new ToolStripMenuItem(button.Text, button.Image, onClick);
            items.Add(menu);
            return menu;
        }

        /// <summary>
        /// Makes multi-line button text fit on one menu line. CRLF and CR are first turned into LF,
        /// two passes collapse up to four consecutive line feeds into one, and the remaining line
        /// feeds become spaces. For example, "Open\r\n\r\nFile" becomes "Open File". The item uses
        /// the separate small image rather than the button's image.
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button32, Image image16,
            EventHandler onClick, bool replaceTextNewLineCharacters = true)
        {
            string text = button32.Text;
            if (replaceTextNewLineCharacters)
            {
                text = text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n\n", "\n").Replace("\n\n", "\n").Replace("\n", " ");
            }

            var menu = new ToolStripMenuItem(text, image16, onClick);
            items.Add(menu);
            return menu;
        }

        /// <summary>
        /// Convenience overload with no click handler and no ellipsis trimming.
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button, ToolTip toolTip)
        { return Add(items, button, toolTip, default(EventHandler), false); }

        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button, ToolTip toolTip,
            EventHandler onClick)
        { return Add(items, button, toolTip, onClick, false); }

        /// <summary>
        /// This and the three overloads below pass a composite control's button, its tool tip and
        /// its action method as the click handler, without trimming.
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, CtlCopyFileToClipboard ctl)
        { return Add(items, ctl.btnCopyFileToClipboard, ctl.toolTip, ctl.CopyFileToClipboard, false); }

        public static ToolStripMenuItem Add(this ToolStripItemCollection items, CtlEmailFile ctl)
        { return Add(items, ctl.btnEmailFile, ctl.toolTip, ctl.EmailFile, false); }

        public static ToolStripMenuItem Add(this ToolStripItemCollection items, CtlOpenFolder ctl)
        { return Add(items, ctl.btnOpenFolder, ctl.toolTip, ctl.OpenFolder, false); }

        public static ToolStripMenuItem Add(this ToolStripItemCollection items, CtlOpenFileLocation ctl)
        { return Add(items, ctl.btnOpenFileLocation, ctl.toolTip, ctl.OpenFileLocation, false); }


        /// <summary>
        /// Uses the button's tool tip as the menu text, falling back to the button text when the
        /// tip is empty. TrimEnd with a character array removes every trailing '.', so "Save..."
        /// becomes "Save" and "Etc." becomes "Etc". The item is named "menu" plus its text, for
        /// example "menuSave".
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button, ToolTip toolTip,
            EventHandler onClick, bool trimEllipsis)
        {
            string text = toolTip.GetToolTip(button);
            if (string.IsNullOrEmpty(text))
                text = button.Text;

            if (trimEllipsis)
                text = text.TrimEnd("...".ToCharArray());

            var menu = new ToolStripMenuItem(text, button.Image, onClick);
            menu.Name = "menu" + menu.Text;
            items.Add(menu);
            return menu;
        }

        /// <summary>
        /// Text-only item with no image.
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, string text,
            EventHandler onClick)
        {
            var menu = new ToolStripMenuItem(text, null, onClick);
            items.Add(menu);
            return menu;
        }

        /// <summary>
        /// Creates a submenu item (trimmed tool tip or button text, no click handler) and fills it
        /// with clones of the given items, so the source items keep their place in their own
        /// collection. The three overloads below vary only the trimEllipsis choice and the source
        /// collection type.
        /// </summary>
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button,
            ToolTip toolTip, ToolStripItemCollection itemsToClone)
        {
            var menu = Add(items, button, toolTip, null, trimEllipsis: true);
            menu.AddRangeClone(itemsToClone);
            return menu;
        }
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button,
            ToolTip toolTip, bool trimEllipsis, ToolStripItemCollection itemsToClone)
        {
            var menu = Add(items, button, toolTip, null, trimEllipsis);
            menu.AddRangeClone(itemsToClone);
            return menu;
        }
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button,
            ToolTip toolTip, IEnumerable<ToolStripItem> itemsToClone)
        {
            var menu = Add(items, button, toolTip, null, trimEllipsis: true);
            menu.AddRangeClone(itemsToClone);
            return menu;
        }
        public static ToolStripMenuItem Add(this ToolStripItemCollection items, Button button,
            ToolTip toolTip, bool trimEllipsis, IEnumerable<ToolStripItem> itemsToClone)
        {
            var menu = Add(items, button, toolTip, null, trimEllipsis);
            menu.AddRangeClone(itemsToClone);
            return menu;
        }
        #endregion

        #region ContextMenuStrip AutoSize items manually
        /// <summary>
        /// Sizes the top-level items against the menu's current Width.
        /// </summary>
        public static void AutoSizeItemsManually(this ContextMenuStrip menu)
        {
            AutoSizeItemsManually(menu.Items, menu.Width);
        }

        /// <summary>
        /// Lets each item measure its natural width through AutoSize. An item narrower than the
        /// menu is then fixed at menuWidth - 1; for example, a 150 px item in a 200 px menu becomes
        /// 199 px. With includeChildren, the recursive call leaves includeChildren at its default
        /// of false, so only one level of drop-down items is resized.
        /// </summary>
        public static void AutoSizeItemsManually(this ToolStripItemCollection items, int menuWidth, bool includeChildren = false)
        {
            foreach (ToolStripItem item in items)
            {
                item.AutoSize = true;
                if (item.Width < menuWidth)
                {
                    item.AutoSize = false;
                    item.Width = menuWidth - 1;
                }

                if (includeChildren)
                {
                    var menu = item as ToolStripMenuItem;
                    if (menu != null)
                        AutoSizeItemsManually(menu.DropDownItems, menuWidth);
                }
            }
        }
        #endregion

        #region ToolStripMenuItem Clone and AddRangeClone
        /// <summary>
        /// Builds a new menu item that shares the source's event handlers and copies its appearance
        /// and behaviour properties. The source's drop-down items are cloned recursively into the
        /// copy. AddHandlers copies every delegate from the source's Events list into the clone's,
        /// so its Click and other events invoke the same handlers as the original.
        /// </summary>
        public static ToolStripMenuItem Clone(this ToolStripMenuItem item)
        {
            var dest = new ToolStripMenuItem();

            var destEvents = GetEventHandlerList(dest);
            var sourceEvents = GetEventHandlerList(item);
            destEvents.AddHandlers(sourceEvents);

            dest.AccessibleName = item.AccessibleName;
            dest.AccessibleRole = item.AccessibleRole;
            dest.Alignment = item.Alignment;
            dest.AllowDrop = item.AllowDrop;
            dest.Anchor = item.Anchor;
            dest.AutoSize = item.AutoSize;
            dest.AutoToolTip = item.AutoToolTip;
            dest.BackColor = item.BackColor;
            dest.BackgroundImage = item.BackgroundImage;
            dest.BackgroundImageLayout = item.BackgroundImageLayout;
            dest.Checked = item.Checked;
            dest.CheckOnClick = item.CheckOnClick;
            dest.CheckState = item.CheckState;
            dest.DisplayStyle = item.DisplayStyle;
            dest.Dock = item.Dock;
            dest.DoubleClickEnabled = item.DoubleClickEnabled;
            dest.Enabled = item.Enabled;
            dest.Font = item.Font;
            dest.ForeColor = item.ForeColor;
            dest.Image = item.Image;
            dest.ImageAlign = item.ImageAlign;
            dest.ImageScaling = item.ImageScaling;
            dest.ImageTransparentColor = item.ImageTransparentColor;
            dest.Margin = item.Margin;
            dest.MergeAction = item.MergeAction;
            dest.MergeIndex = item.MergeIndex;
            dest.Name = item.Name;
            dest.Overflow = item.Overflow;
            dest.Padding = item.Padding;
            dest.RightToLeft = item.RightToLeft;
            dest.ShortcutKeys = item.ShortcutKeys;
            dest.ShowShortcutKeys = item.ShowShortcutKeys;
            dest.Tag = item.Tag;
            dest.Text = item.Text;
            dest.TextAlign = item.TextAlign;
            dest.TextDirection = item.TextDirection;
            dest.TextImageRelation = item.TextImageRelation;
            dest.ToolTipText = item.ToolTipText;
            dest.Available = item.Available;
            // Size is copied only for fixed-size items; an AutoSize clone calculates its own size.
            if (!item.AutoSize)
                dest.Size = item.Size;

            dest.AddRangeClone(item.DropDownItems);

            return dest;
        }

        public static void AddRangeClone(this ToolStripMenuItem value, ToolStripItemCollection items)
        {
            value.DropDownItems.AddRangeClone(items);
        }

        public static void AddRangeClone(this ToolStripMenuItem value, IEnumerable<ToolStripItem> items)
        {
            value.DropDownItems.AddRangeClone(items);
        }

        /// <summary>
        /// The snapshot turns the non-generic collection into an IEnumerable&lt;ToolStripItem&gt;.
        /// Because it is a copy, adding clones back into the same collection that is being read
        /// does not disturb the loop.
        /// </summary>
        public static void AddRangeClone(this ToolStripItemCollection value, ToolStripItemCollection items)
        {
            var array = new List<ToolStripItem>();
            foreach (ToolStripItem item in items)
                array.Add(item);

            value.AddRangeClone(array);
        }

        /// <summary>
        /// Menu items are deep-cloned and visible separators are replaced by new separators. Hidden
        /// separators and every other item kind, such as text or combo boxes, are skipped.
        /// </summary>
        public static void AddRangeClone(this ToolStripItemCollection value, IEnumerable<ToolStripItem> items)
        {
            foreach (var toolStripItem in items)
            {
                var menu = toolStripItem as ToolStripMenuItem;
                if (menu != null)
                    value.Add(Clone(menu));

                else
                {
                    var separator = toolStripItem as ToolStripSeparator;
                    if (separator != null)
                    {
                        if (separator.Available)
                            value.Add(new ToolStripSeparator());
                    }
                }
            }
        } 
        #endregion

        #region HasAnyAvailable
        /// <summary>
        /// True as soon as any item is Available; an empty collection gives false.
        /// </summary>
        public static bool HasAnyAvailable(this ToolStripItemCollection items)
        {
            foreach (ToolStripItem toolStripItem in items)
            {
                if (toolStripItem.Available)
                    return true;
            }

            return false;
        } 
        #endregion

        #region TreeNode
        /// <summary>
        /// Walks up from the child's parent, so a node is never its own descendant. A child with no
        /// ancestors, or an ancestor that is not above it, gives false.
        /// </summary>
        public static bool IsDescendantOf(this TreeNode child, TreeNode ancestor)
        {
            TreeNode parent = child;
            while ((parent = parent.Parent) != null)
            {
                if (parent == ancestor)
                    return true;
            }

            return false;
        } 
        #endregion

        #region TreeView Dictionary, Select Node
        /// <summary>
        /// Maps every node's FullPath (joined with the tree's PathSeparator) to the node, visiting
        /// nodes depth-first. Nodes that share a path overwrite earlier ones, so the last one wins.
        /// </summary>
        public static Dictionary<string, TreeNode> ToDictionary(this TreeView treeView)
        {
            var result = new Dictionary<string, TreeNode>();
            AddToDictionary(treeView.Nodes, result);
            return result;
        }

        /// <summary>
        /// Indexer assignment rather than Add, so duplicate paths do not throw.
        /// </summary>
        public static void AddToDictionary(this TreeNodeCollection nodes, Dictionary<string, TreeNode> dictionary)
        {
            foreach (TreeNode node in nodes)
            {
                var path = node.FullPath;
                dictionary[path] = node;
                AddToDictionary(node.Nodes, dictionary);
            }
        }

        /// <summary>
        /// Adds the given paths under the tree root and returns the shared dictionary for later
        /// lookups. Existing nodes are matched only when separator equals the tree's PathSeparator,
        /// because that is what ToDictionary's keys were joined with.
        /// </summary>
        public static Dictionary<string, TreeNode> AddTreeNodes(this TreeView treeView, string[] fullPaths
            , bool setTagToFullPathPlusSeparator = true
            , string separator = "\\"
            )
        {
            // ToDictionary's keys are FullPaths; AddTreeNode's keys end with the separator.
            var dictionary = treeView.ToDictionary().ToDictionary(pair => pair.Key + separator, pair => pair.Value);

            treeView.AddTreeNodes(fullPaths, dictionary
                , setTagToFullPathPlusSeparator: setTagToFullPathPlusSeparator
                , separator: separator
                );

            return dictionary;
        }

        public static void AddTreeNodes(this TreeView treeView, IEnumerable<string> fullPaths
            , Dictionary<string, TreeNode> dictionary
            , bool setTagToFullPathPlusSeparator = true
            , string separator = "\\"
            )
        {
            foreach (var path in fullPaths) treeView.AddTreeNode(path, dictionary
                    , setTagToFullPathPlusSeparator: setTagToFullPathPlusSeparator
                    , separator: separator
                );
        }

        /// <summary>
        /// Splits the path with empty entries removed, so leading, trailing and doubled separators
        /// are ignored; a null path, or one made only of separators, adds nothing. Each level
        /// reuses the node found under its key or creates one below the previous level, or at the
        /// root for the first level. For example, "a\\b" in an empty tree creates "a" with Tag
        /// "a\\", then "b" under it with Tag "a\\b\\".
        /// </summary>
        public static void AddTreeNode(this TreeView treeView, string fullPath
            , Dictionary<string, TreeNode> dictionary
            , bool setTagToFullPathPlusSeparator = true
            , string separator = "\\"
            )
        {
            if (fullPath is null) return;

            var parts = fullPath.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);

            string currentPath = string.Empty;
            TreeNode parent = null;
            foreach (string part in parts)
            {
                // Dictionary keys always end with the separator, e.g. "a\\b" gives the keys "a\\"
                // and "a\\b\\", the same shape as the category paths and folder paths that callers
                // look up.
                currentPath += part + separator;

                TreeNode node;
                if (!dictionary.TryGetValue(currentPath, out node))
                {
                    node = new TreeNode(part);
                    if (parent != null) parent.Nodes.Add(node);
                    else treeView.Nodes.Add(node);
                    if (setTagToFullPathPlusSeparator)
                    {
                        string tag = currentPath;
                        if (!tag.EndsWith(separator)) tag += separator;
                        node.Tag = tag;
                    }
                    // Add is used because TryGetValue has just shown the key is absent.
                    dictionary.Add(currentPath, node);
                }

                // The found or created node becomes the parent for the next path part.
                parent = node;
            }
        }

        /// <summary>
        /// Unlike the TreeView overload, the keys here are plain FullPaths with no trailing
        /// separator, which matches the keys AddTreeNode builds from parent.FullPath. A parent that
        /// is not in a TreeView has a null TreeView, and ToDictionary then throws.
        /// </summary>
        public static Dictionary<string, TreeNode> AddTreeNodes(this TreeNode parent, string[] subPaths
            , bool setTagToSubPathPlusSeparator = true
            , string separator = "\\"
            )
        {
            var dictionary = parent.TreeView.ToDictionary();

            parent.AddTreeNodes(subPaths, dictionary
                , setTagToSubPathPlusSeparator: setTagToSubPathPlusSeparator
                , separator: separator
                );

            return dictionary;
        }

        public static void AddTreeNodes(this TreeNode parent, IEnumerable<string> subPaths
            , Dictionary<string, TreeNode> dictionary
            , bool setTagToSubPathPlusSeparator = true
            , string separator = "\\"
            )
        {
            foreach (var subPath in subPaths) parent.AddTreeNode(subPath, dictionary
                    , setTagToSubPathPlusSeparator: setTagToSubPathPlusSeparator
                    , separator: separator
                );
        }

        /// <summary>
        /// Adds the relative path below parent. Dictionary keys are full paths without a trailing
        /// separator, and tags are the relative subpath with one. For example, parent "root" and
        /// subPath "x\\y" give key "root\\x" with Tag "x\\", then key "root\\x\\y" with Tag
        /// "x\\y\\". A null subPath throws at Split.
        /// </summary>
        public static void AddTreeNode(this TreeNode parent, string subPath
            , Dictionary<string, TreeNode> dictionary
            , bool setTagToSubPathPlusSeparator = true
            , string separator = "\\"
            )
        {
            var parts = subPath.Split(new string[] { separator }
                                    , StringSplitOptions.RemoveEmptyEntries);

            string currentSubPath = string.Empty;
            TreeNode currentNode = null;
            foreach (string part in parts)
            {
                currentSubPath += part;
                // The key is built before the separator is appended to currentSubPath, which is
                // why keys lack the trailing separator that tags carry.
                string fullPath = parent.FullPath + separator + currentSubPath;

                currentSubPath += separator;

                TreeNode node;
                if (!dictionary.TryGetValue(fullPath, out node))
                {
                    node = new TreeNode(part);
                    // The first part goes directly under parent; later parts nest under the node
                    // for the previous part.
                    if (currentNode != null) currentNode.Nodes.Add(node);
                    else parent.Nodes.Add(node);
                    if (setTagToSubPathPlusSeparator)
                    {
                        string tag = currentSubPath;
                        if (!tag.EndsWith(separator)) tag += separator;
                        node.Tag = tag;
                    }
                    dictionary.Add(fullPath, node);
                }

                currentNode = node;
            }
        }

        /// <summary>
        /// Selects the first node, in depth-first order, whose FullPath exactly equals the
        /// argument.
        /// </summary>
        public static bool SelectNode(this TreeView treeView, string fullPath)
        { return treeView.Nodes.SelectNode(fullPath); }

        /// <summary>
        /// Compares with an exact, case-sensitive string equality and returns false when no node in
        /// the subtree matches.
        /// </summary>
        public static bool SelectNode(this TreeNodeCollection nodes, string fullPath)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == fullPath)
                {
                    node.TreeView.SelectedNode = node;
                    return true;
                }

                if (SelectNode(node.Nodes, fullPath)) return true;
            }

            return false;
        }

        /// <summary>
        /// Selects the first node, in depth-first order, whose Tag implements IHasId with the given
        /// Id.
        /// </summary>
        public static bool SelectNode(this TreeView treeView, Guid id)
        { return treeView.Nodes.SelectNode(id); }

        /// <summary>
        /// Nodes whose Tag is null or does not implement IHasId are passed over, but their children
        /// are still searched.
        /// </summary>
        public static bool SelectNode(this TreeNodeCollection nodes, Guid id)
        {
            foreach (TreeNode node in nodes)
            {
                var obj = node.Tag as IHasId;

                if (obj != null && obj.Id == id)
                {
                    node.TreeView.SelectedNode = node;
                    return true;
                }

                if (SelectNode(node.Nodes, id)) return true;
            }

            return false;
        }
        #endregion

        #region TreeNode RelativePath
        /// <summary>
        /// Lists every descendant's path relative to this node; for example, node "root" with
        /// children "a" and "a\\b" gives "a" and "a\\b". The prefix is built with a hard-coded
        /// "\\", so descendants match only when the tree's PathSeparator is "\\"; otherwise the
        /// result is empty.
        /// </summary>
        public static string[] GetRelativePaths(this TreeNode node)
        {
            var relativeTo = node.FullPath + "\\";

            var list = new SortValueItems();
            AddRelativePaths(node.Nodes, relativeTo, list);
            list.Sort();

            return list.GetSortedValues();
        }

        /// <summary>
        /// A child whose path does not start with the prefix is skipped together with its whole
        /// subtree, because continue also skips the recursive call. Values already in the list are
        /// not added again.
        /// </summary>
        static void AddRelativePaths(TreeNodeCollection nodes, string relativeTo, SortValueItems list)
        {
            foreach (TreeNode child in nodes)
            {
                string childFullPath = child.FullPath;
                if (!childFullPath.StartsWith(relativeTo)) continue;

                string value = childFullPath.Substring(relativeTo.Length);
                if (!list.ContainsValue(value)) list.Add(value);

                AddRelativePaths(child.Nodes, relativeTo, list);
            }
        }
        #endregion

        #region TreeNode GetTopTreeNode
        /// <summary>
        /// Climbs to the root node in the path hierarchy and returns it.
        /// </summary>
        public static TreeNode GetTopTreeNode(this TreeNode node)
        {
            // A null node gives null; otherwise parents are followed until one has no Parent, so a
            // root node returns itself.
            if (node == null) return null;

            TreeNode result = node;
            while (true)
            {
                if (result.Parent != null) result = result.Parent;
                else break;
            }

            return result;
        }
        #endregion

        #region UserControl ProductName
        /// <summary>
        /// Looks only at the direct ParentForm. A FormBase supplies RegisteredProductName, any
        /// other form its ProductName, and no parent form gives an empty string rather than null.
        /// </summary>
        public static string GetRegisteredProductName(this UserControl userControl)
        {
            var parentForm = userControl.ParentForm;

            var @base = parentForm as FormBase;
            if (@base != null) return @base.RegisteredProductName;

            if (parentForm != null) return parentForm.ProductName;

            return string.Empty;
        }
        #endregion

        #region Control.UnbindProperty

        /// <summary>
        /// Unlike Control.DataBindings.Remove, does not throw an exception if  
        /// the property does not exist, and returns a reference to the Binding.
        /// </summary>
        public static Binding UnbindProperty(this Control ctl, string propertyName)
        {
            // The DataBindings indexer returns null for a property with no binding, which is what
            // keeps the missing case from throwing. The removed Binding is returned so it can be
            // added back later.
            var binding = ctl.DataBindings[propertyName];
            if (binding == null) return null;

            ctl.DataBindings.Remove(binding);
            return binding;
        }

        #endregion
    }
}
