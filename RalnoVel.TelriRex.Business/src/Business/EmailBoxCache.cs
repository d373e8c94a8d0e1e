/*
 * A process-wide cache of EmailBox objects keyed by id. GetEmailBox reads the cache under a lock,
 * loads a missing box outside the lock and then stores it. ClearCache drops the whole dictionary,
 * so the next lookup starts empty.
 */
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business;

public class EmailBoxCache : Dictionary<Guid, EmailBox>
{
    private static EmailBoxCache s_instance;
    private static readonly object s_lock = new object();

    public static EmailBoxCache Instance
    {
        get
        {
            if (s_instance == null) s_instance = new EmailBoxCache();
            return s_instance;
        }
    }

    public static void ClearCache()
    {
        lock (s_lock)
            s_instance = null;
    }

    /// <summary>
    /// The load runs outside the lock, so a slow load does not block other readers. Two callers may
    /// then load the same box, and the last store wins. A null result is not stored, so a missing
    /// box is loaded again on each call.
    /// </summary>
    public static EmailBox GetEmailBox(Guid id)
    {
        EmailBox emailBox = null;

        lock (s_lock)
        {
            if (s_instance != null)
                s_instance.TryGetValue(id, out emailBox);
        }

        if (emailBox == null)
        {
            emailBox = EmailBox.GetEmailBox(id);

            if (emailBox != null)
                lock (s_lock)
                    Instance[id] = emailBox;
        }

        return emailBox;
    }
}
