/*
 * Lets forms and user controls build a BindingSource array from mixed values by handing them to
 * BindingSourceCollector.ToArray.
 */
namespace System.Windows.Forms;

public static class BindingSourceCollectorExtensions
{
    public static BindingSource[] ToBindingSourceArray(this Form form, params object[] values)
    {
        return BindingSourceCollector.ToArray(values);
    }

    public static BindingSource[] ToBindingSourceArray(this UserControl ctl, params object[] values)
    {
        return BindingSourceCollector.ToArray(values);
    }
}
