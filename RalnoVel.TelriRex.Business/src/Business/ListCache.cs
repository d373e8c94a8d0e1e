using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Shared list cache for various object lists that are used in
    /// read/write objects
    /// </summary>
    public static class ListCache
    {
        /// <summary>
        /// Gets the <see cref="OperatorListCache"/> for the application.
        /// </summary>
        public static OperatorListCache Operator { get; private set; }
        /// <summary>
        /// Gets the <see cref="ProjectListCache"/> for the application.
        /// </summary>
        public static ProjectListCache Project { get; private set; }
        /// <summary>
        /// Get the <see cref="JobListCache"/> for the application
        /// </summary>
        public static JobListCache Job { get; private set; }

        static ListCache()
        {
            Operator = new OperatorListCache();
            Project = new ProjectListCache();
            Job = new JobListCache();
        }
    }

    /// <summary>
    /// Cache for the operator list.
    /// </summary>
    public class OperatorListCache
    {
        /// <summary>
        /// Gets the <see cref="OperatorList"/> for the application.
        /// </summary>
        public OperatorList Get()
        {
            if (m_list == null)
            {
                try
                {
                    m_list = OperatorList.GetList();
                }
                catch (Exception ex)
                {
                    // With a handler set, the error is handed over and null is returned and left
                    // uncached, so the next call tries again.
                    if (CtExceptionHandler.HasInstance)
                        CtExceptionHandler.HandleException(ex);
                    else
                        throw;
                }
            }

            return m_list;
        }

        /// <summary>
        /// Invalidate the cached list.
        /// </summary>
        public void Invalidate()
        {
            m_list = null;
        }

        #region Private Fields

        OperatorList m_list = null;

        #endregion
    }

    /// <summary>
    /// Cache for the project list.
    /// </summary>
    public class ProjectListCache
    {
        /// <summary>
        /// Gets the <see cref="ProjectList"/>, excluding archived projects.
        /// </summary>
        public ProjectList Get()
        {
            return Get(false);
        }

        /// <summary>
        /// Gets the <see cref="ProjectList"/>.
        /// </summary>
        public ProjectList Get(bool includeArchived)
        {
            // Lists with and without archived projects are cached apart, each under its own lock.
            if (includeArchived)
            {
                // The null checks are made without the lock, so two callers can both load and the
                // later one's list is kept.
                if (m_includeArchived != null)
                    return m_includeArchived;
            }
            else
            {
                if (m_excludeArchived != null)
                    return m_excludeArchived;
            }

            try
            {
                ProjectList list = ProjectList.GetList(includeArchived);
                if (includeArchived)
                {
                    lock (m_lockInclude)
                    {
                        m_includeArchived = list;
                    }
                }
                else
                {
                    lock (m_lockExclude)
                    {
                        m_excludeArchived = list;
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                if (CtExceptionHandler.HasInstance)
                    CtExceptionHandler.HandleException(ex);
                else
                    throw;
            }

            // Reached only when the handler took the exception; the caller gets null.
            return null;
        }

        /// <summary>
        /// Reset and reload the list
        /// </summary>
        /// <param name="includeArchived"></param>
        /// <returns></returns>
        public ProjectList Reload(bool includeArchived)
        {
            if (includeArchived)
            {
                lock (m_lockInclude)
                {
                    m_includeArchived = null;
                }
            }
            else
            {
                lock (m_lockExclude)
                {
                    m_excludeArchived = null;
                }
            }

            // will create a new list
            return Get(includeArchived);
        }

        /// <summary>
        /// Invalidate both cached lists.
        /// </summary>
        public void Invalidate()
        {
            lock (m_lockInclude)
            {
                m_includeArchived = null;
            }

            lock (m_lockExclude)
            {
                m_excludeArchived = null;
            }
        }

        #region private fields
        
        private object m_lockInclude = new object();
        private object m_lockExclude = new object();
        private ProjectList m_includeArchived = null;
        private ProjectList m_excludeArchived = null;

        #endregion private fields
    }

    /// <summary>
    /// Abstract base class for lists cached by parent id.
    /// </summary>
    public abstract class ListCache<T>
    {
        /// <summary>
        /// Implement in a derived class to load the list
        /// on cache miss.
        /// </summary>
        protected abstract T Load(Guid parentId);

        /// <summary>
        /// Get the list from the cache or from the
        /// database if it is not in the cache.
        /// </summary>
        public T Get(Guid parentId)
        {
            // The load runs inside the lock, so callers for any parent id wait on one slow load.
            lock (m_dictionary)
            {
                T list;
                if (!m_dictionary.TryGetValue(parentId, out list))
                {
                    try
                    {
                        list = Load(parentId);
                        m_dictionary.Add(parentId, list);
                    }
                    catch (Exception ex)
                    {
                        if (CtExceptionHandler.HasInstance)
                            CtExceptionHandler.HandleException(ex);
                        else
                            throw;

                        // A failed load is not cached, so the next Get for this id loads again.
                        return default(T);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Invalidate the cache associated with the given parent id.
        /// </summary>
        public void Invalidate(Guid parentId)
        {
            lock (m_dictionary)
            {
                m_dictionary.Remove(parentId);
            }
        }

        /// <summary>
        /// Reload the list from the source and return it.
        /// </summary>
        public T Reload(Guid parentId)
        {
            Invalidate(parentId);
            return Get(parentId);
        }

        /// <summary>
        /// Empty all lists from the cache.
        /// </summary>
        public void Invalidate()
        {
            // Clears under the same lock that Get and Invalidate(Guid) use.
            lock (m_dictionary)
            {
                m_dictionary.Clear();
            }
        }

        protected Dictionary<Guid, T> m_dictionary = new Dictionary<Guid, T>();
    }
}
