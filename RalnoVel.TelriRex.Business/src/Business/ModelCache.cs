using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
    /// CLASS:			ModelCache
    /// 
    /// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
    /// 
    /// TYPE:			Static Class
    /// 
    /// DESCRIPTION:	This class handles a cache of Models.
    ///                 It consists of a dictionary entry of Model class instances 
    ///                 where the Guid Id is used as the key.
    /// </summary>
    public class ModelCache {
        /// <summary>
        /// One process-wide dictionary keyed by model Id, so all callers share one instance per
        /// model; every access below locks on it.
        /// </summary>
        private static Dictionary<Guid, Model> s_cache = new Dictionary<Guid, Model>();

        #region Loaded Model functions

        /// <summary>
        /// Get the currently loaded models
        /// </summary>
        internal static Model[] GetLoadedMxsModels() {
            lock (s_cache) {
                // A copied array is returned so that callers can enumerate it after the lock is
                // released.
                return s_cache.Values.ToArray();
            }
        }

        /// <summary>
        /// Returns True if the model was loaded into memory
        /// </summary>
        /// <param name="modelId">the model to verify if in memory</param>
        /// <returns></returns>
        public static bool IsMxsModelLoaded(Guid modelId) {
            lock (s_cache) {
                return s_cache.ContainsKey(modelId);
            }
        }

        /// <summary>
        /// grab the model from cache if loaded, otherwise return null
        /// </summary>
        /// <param name="modelId">@param modelId the instance of the model to grab a reference to</param>
        /// <returns>the cached model</returns>
        public static Model GetLoadedModel(Guid modelId) {
            lock (s_cache) {
                Model result = null;
                if (s_cache.TryGetValue(modelId, out result)) return result;
                return null;
            }
        }

        #endregion

        #region Cache functions

        /// <summary>
        /// invalidate the cache, usefull for forcing a reload of the data if it was updated by an external process.
        /// </summary>
        public static void InvalidateCache() {
            lock (s_cache) {
                // Cached models are dropped without saving, so any unsaved edits in them are lost
                // for later lookups.
                s_cache.Clear();
            }
        }

        /// <summary>
        /// invalidate the cached model, usefull for forcing a reload of the data if it was updated by an external process.
        /// </summary>
        /// <param name="modelId">The model id to invalidate</param>
        public static void InvalidateCache(Guid modelId) {
            lock (s_cache) {
                s_cache.Remove(modelId);
            }
        }

        /// <summary>
        /// Get a model, from cache, or from the database.  
        /// This ensure that if the model is in memory, we don't have more than one instance of that model
        /// </summary>
        /// <param name="modelId">Identifier of the model to get</param>
        /// <returns>A cached version of the model</returns>
        public static Model GetModel(Guid modelId) {
            lock (s_cache) {
                Model result = null;
                // An empty Guid returns null without touching the database or the cache.
                if (modelId.IsNotEmpty()) {
                    if (!s_cache.TryGetValue(modelId, out result)) {
                        // On a miss the model is loaded and added while the lock is held, so two
                        // threads cannot both load the same Id.
                        result = Model.GetModel(modelId);
                        // BeginEdit is called once, when the model enters the cache; a model found
                        // in the cache is returned as it is.
                        result.BeginEdit();
                        s_cache.Add(modelId, result);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Save a model,  ensuring it is updated in the cache, the save process just saves the categories
        /// if another model is put into cache with the same ID, we will reference the existing loaded model
        /// </summary>
        /// <param name="model">throw (csla validation errors) if the model isn't fully valid</param>
        /// <returns></returns>
        public static Model SaveModel(Model model) {
            lock (s_cache) {
                // The passed instance replaces any cached one with the same Id before saving, so
                // even an unsaved model becomes the cached copy.
                s_cache[model.Id] = model;
                if (model.IsSavable) {
                    // A CSLA Save returns a new object, so the cache entry is replaced with that
                    // result to avoid keeping the stale instance.
                    var savedModel = ((BusinessBase<Model>)model).Save();
                    s_cache[savedModel.Id] = savedModel;
                    return savedModel;
                }
                else
                    return model;
            }
        }

        /// <summary>
        /// Return the model, gets a model from our cache directly from the site Datum, given its ID
        /// </summary>
        /// <param name="siteDatumId">the Site datum to search for</param>
        /// <param name="siteDatum">the site datum that was found, or null</param>
        /// <returns>the model containing the site datum</returns>
        public static Model GetModel(Guid siteDatumId, out SiteDatum siteDatum) {
            lock (s_cache) {
                siteDatum = null;
                // A linear scan through every cached model, so the cost grows with the number of
                // loaded models.
                foreach (var modelKeyPair in s_cache) {
                    //foreach cached model, does the collection in this model contain the site datum
                    siteDatum = modelKeyPair.Value.SiteDatums.GetSiteDatum(siteDatumId);
                    if (siteDatum != null)
                        return modelKeyPair.Value;
                }

                //not cached, then get the model
                var model = Model.GetModelBySiteDatum(siteDatumId);
                if (model != null) {
                    siteDatum = model.SiteDatums.GetSiteDatum(siteDatumId);
                    model.BeginEdit();
                    // Replaces any cached model with this Id, which can happen when the cached
                    // model does not yet list the datum.
                    s_cache[model.Id] = model;
                }
                return model;
            }
        }

        /// <summary>
        /// Return the model, gets a model from our cache directly from the site Point, given its ID
        /// </summary>
        /// <param name="sitePointId">the Site point to search for</param>
        /// <param name="sitePoint">the site point that was found, or null</param>
        /// <returns>the model containing the site point</returns>
        public static Model GetModel(Guid sitePointId, out SitePoint sitePoint) {
            lock (s_cache) {
                sitePoint = null;
                // Same scan as the site-datum overload, but over each model's SitePoints.
                foreach (var modelKeyPair in s_cache) {
                    //foreach cached model, does the collection in this model contain the site point
                    sitePoint = modelKeyPair.Value.SitePoints.GetSitePoint(sitePointId);
                    if (sitePoint != null)
                        return modelKeyPair.Value;
                }

                //not cached, then get the model
                var model = Model.GetModelBySitePoint(sitePointId);
                if (model != null) {
                    sitePoint = model.SitePoints.GetSitePoint(sitePointId);
                    model.BeginEdit();
                    // Replaces any model with this Id that is already cached but did not contain the
                    // point.
                    s_cache[model.Id] = model;
                }
                return model;
            }
        }

        #endregion
    }
}
