/*
 * Gathers BindingSource objects from a mixed argument list into a List<BindingSource>. Single
 * sources are added as they are, any IEnumerable<BindingSource> is flattened in, and anything else
 * is ignored. The static ToArray fills a new collector and returns what it gathered as an array.
 */
using System.Collections.Generic;

namespace System.Windows.Forms;

public class BindingSourceCollector : List<BindingSource>
{
    public void AddBindingSources(params object?[] values)
    {        
        try
        {
            foreach (object? value in values)
            {
                // Null entries are skipped, so callers can pass sources that may not exist yet.
                if (value == null) continue;
                if (value is BindingSource bindingSource)
                {
                    Add(bindingSource);
                }
                else if (value is IEnumerable<BindingSource> bindingSources) AddRange(bindingSources);
            }
        }
        catch (Exception ex) { MessageBox.Show(ex.ToString()); }
    }

    public static BindingSource[] ToArray(params object[] values)
    {
        BindingSourceCollector list = new BindingSourceCollector();
        list.AddBindingSources(values);
        // The cast makes the call bind to List<BindingSource>.ToArray. Without it, the static
        // ToArray declared here would be chosen, because through params it also accepts zero
        // arguments.
        return ((List<BindingSource>)list).ToArray();
    }
}
