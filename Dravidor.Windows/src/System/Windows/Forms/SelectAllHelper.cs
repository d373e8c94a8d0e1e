/*
 * Keeps a select-all check box in step with a set of check boxes. The select-all box shows
 * Checked, Unchecked or Indeterminate depending on whether all, none or some of the boxes are
 * checked, and checking or unchecking it sets every box. The static methods do the work with a
 * caller-held flag, while an instance wires them to CheckedChanged events and holds the flag
 * itself so the two handlers do not set each other off.
 */
namespace System.Windows.Forms;

public class SelectAllHelper 
{
    /// <summary>
    /// An empty array sets neither flag and so gives Unchecked.
    /// </summary>
    public static CheckState GetSelectAllCheckState(params CheckBox[] checkBoxes)
    {
        bool hasSelectedItems = false;
        bool hasUnselectedItems = false;
        
        foreach (var checkBox in checkBoxes)
        {
            if (checkBox.Checked) hasSelectedItems = true;
            else hasUnselectedItems = true;
        }

        // Two checked boxes and one unchecked give Indeterminate.
        if (hasSelectedItems && hasUnselectedItems) return CheckState.Indeterminate;
        else if (hasSelectedItems) return CheckState.Checked;
        else return CheckState.Unchecked;
    }

    public static void OnSelectAllCheckStateChanged(ref bool isSelectAllChanging, CheckBox chkSelectAll, params CheckBox[] checkBoxes)
    {
        if (isSelectAllChanging) return;
        // Reaching Indeterminate, whether by a user click or by an update from the boxes, leaves
        // the boxes as they are.
        if (chkSelectAll.CheckState == CheckState.Indeterminate) { return; }
        
        isSelectAllChanging = true;
        try
        {
            bool value = chkSelectAll.Checked;
            foreach (var checkBox in checkBoxes) checkBox.Checked = value;
        }        
        finally
        {
            isSelectAllChanging = false;
        }
    }

    public CheckBox ChkSelectAll { get; private set; }
    public CheckBox[] CheckBoxes { get; private set; }

    private bool m_isSelectAllChanging = false;

    public SelectAllHelper(CheckBox chkSelectAll, params CheckBox[] checkBoxes)
    {
        ChkSelectAll = chkSelectAll;
        CheckBoxes = checkBoxes;

        // The initial state is set before any handler is attached, so it does not push a value to
        // the boxes.
        ChkSelectAll.CheckState = GetSelectAllCheckState(CheckBoxes);

        chkSelectAll.CheckedChanged += OnSelectAllCheckedChanged;
        foreach (var checkBox in checkBoxes) checkBox.CheckedChanged += OnCheckBoxCheckedChanged;
    }

    private void OnSelectAllCheckedChanged(object? sender, EventArgs e)
    {
        OnSelectAllCheckStateChanged(ref m_isSelectAllChanging, ChkSelectAll, CheckBoxes);
    }

    private void OnCheckBoxCheckedChanged(object? sender, EventArgs e)
    {
        // While the flag is set, the select-all box's own CheckedChanged returns early, so its new
        // state is not written back to the boxes.
        m_isSelectAllChanging = true;
        ChkSelectAll.CheckState = GetSelectAllCheckState(CheckBoxes);
        m_isSelectAllChanging = false;
    }
}
