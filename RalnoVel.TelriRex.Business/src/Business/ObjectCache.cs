using System;
using System.Collections.Generic;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    #region Shared Object Cache

    /// <summary>
    /// Shared object cache for application.
    /// </summary>
    public static class ObjectCache
    {
        /// <summary>
        /// Gets the <see cref="ProjectCache"/> for the application.
        /// </summary>
        public static ProjectCache Project { get; private set; }

        /// <summary>
        /// Gets the <see cref="JobCache"/> for the application.
        /// </summary>
        public static JobCache Job { get; private set; }

        static ObjectCache()
        {
            Project = new ProjectCache();
            Job = new JobCache();
        }
    }

    #endregion Shared Object Cache

    #region Project Cache

    /// <summary>
    /// Cache for the <see cref="Project"/> object.
    /// </summary>
    public class ProjectCache : ObjectCache<Project>
    {
        protected override Project Load(Guid id)
        {
            return Project.GetProject(id);
        }
    }

    #endregion Project Cache

    public class JobCache : ObjectCache<Job>
    {
        protected override Job Load(Guid id)
        {
            return Job.GetJob(id);
        }
    }

    #region Abstract Cache

    /// <summary>
    /// Abstract base class for object based cache.
    /// </summary>
    public abstract class ObjectCache<T> where T : IHasId
    {
        /// <summary>
        /// Implement in a derived class to load data objects
        /// on cache miss.
        /// </summary>
        protected abstract T Load(Guid id);

        /// <summary>
        /// Get the data object from the cache or from the
        /// database if it is not in the cache.
        /// </summary>
        public T Get(Guid id)
        {
            // Stays default when a handled load fails, so callers must expect a null object.
            T item;

            // thread-protect the dictionary lookup
            lock (m_dictionary)
            {
                // if it's not in the cache we load from data source
                if (!m_dictionary.TryGetValue(id, out item))
                {
                    // The load runs under the lock: concurrent Gets for any id wait, but one id is
                    // never loaded twice at once.
                    try
                    {
                        // object wasn't in cache, so we will load it from source
                        item = Load(id);

                        // store it in the cache so we don't go to the database again
                        m_dictionary.Add(id, item);
                    }
                    catch (Exception ex)
                    {
                        if (CtExceptionHandler.HasInstance)
                            CtExceptionHandler.HandleException(ex);
                        else
                            throw;

                        return default(T);
                    }

                }
            }
            // return the object
            return item;
        }

        /// <summary>
        /// Reload the object from the source and return it.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T Reload(Guid id)
        {
            // Removing and then getting takes two separate locks, so another caller can refill the
            // entry between them; Get then returns that object.
            lock (m_dictionary)
            {
                m_dictionary.Remove(id);
            }

            return Get(id);
        }

        /// <summary>
        /// Invalidate the cache associated with the given key.
        /// </summary>
        public void Invalidate(Guid id)
        {
            // remove the object from the cache
            lock (m_dictionary)
            {
                m_dictionary.Remove(id);
            }
        }

        /// <summary>
        /// Called by derived class when data object
        /// is saved.
        /// </summary>
        public void OnSave(T value)
        {
            lock (m_dictionary)
            {
                // Stores the saved object under its own Id, replacing any older copy without a
                // reload.
                m_dictionary[value.Id] = value;
            }
        }

        /// <summary>
        /// Empty all objects from the cache.
        /// </summary>
        public void Clear()
        {
            lock (m_dictionary)
            {
                m_dictionary.Clear();
            }
        }

        #region private fields

        private Dictionary<Guid, T> m_dictionary = new Dictionary<Guid, T>();


        #endregion private fields
    }

    #endregion Abstract Cache
}
