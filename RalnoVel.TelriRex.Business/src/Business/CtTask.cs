/*
 * Holds a described task with a completion flag and an optional attached object, all set only
 * through the constructors, plus a list of such tasks that can report whether every entry is
 * completed.
 */
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    public class CtTask
    {
        public string Description { get; private set; }
        public bool Completed { get; private set; }
        public object BusinessObject { get; private set; }

        public CtTask(string description, bool completed) 
        {
            this.Description = description;
            this.Completed = completed;
        }

        public CtTask(string description, bool completed, object businessObject) : this(description, completed) 
        {
            this.BusinessObject = businessObject;
        }
    }

    public class CtTaskList : List<CtTask> 
    {
        public bool AllCompleted 
        {
            get 
            {
                // Stops at the first task that is not completed, so an empty list yields true.
                foreach (CtTask task in this)
                    if (!task.Completed)
                        return false;
                return true;
            }
        }
    }
}
