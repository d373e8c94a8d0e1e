// Stand-in for CSLA .NET (Csla.dll): the data portal, local and in-process. It creates the
// object, marks it new / old / child, and calls its DataPortal_XYZ or Child_XYZ method, found by
// name and argument types; [Transactional(TransactionScope)] wraps the call in a TransactionScope.
// Own code written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using Csla.Core;

namespace Csla
{
    /// <summary>The method runs on the client (all calls are local here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
    }

    public enum TransactionalTypes
    {
        /// <summary>The data portal method runs inside a TransactionScope.</summary>
        TransactionScope,
        /// <summary>COM+ transactions do not exist here: treated as TransactionScope.</summary>
        EnterpriseServices,
        /// <summary>The method handles its own transaction.</summary>
        Manual
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TransactionalAttribute : Attribute
    {
        public TransactionalAttribute(TransactionalTypes transactionType)
        {
            TransactionType = transactionType;
        }

        public TransactionalTypes TransactionType { get; }
    }

    /// <summary>A data portal method failed; InnerException holds the cause.</summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Data portal over one type (passed to factories).</summary>
    public interface IDataPortal<T>
    {
        T Fetch(object criteria);
        Task<T> FetchAsync(object criteria);
        void Delete(object criteria);
        Task DeleteAsync(object criteria);
    }

    public static class DataPortal
    {
        private static readonly object[] s_noArgs = new object[0];

        #region Root objects

        public static T Create<T>() => (T)Root("Create", () => DoCreate(typeof(T), s_noArgs));

        public static T Create<T>(object criteria) => (T)Root("Create", () => DoCreate(typeof(T), new[] { criteria }));

        public static T Fetch<T>() => (T)Root("Fetch", () => DoFetch(typeof(T), s_noArgs));

        public static T Fetch<T>(object criteria) => (T)Root("Fetch", () => DoFetch(typeof(T), new[] { criteria }));

        public static Task<T> FetchAsync<T>() => AsTask(() => Fetch<T>());

        public static Task<T> FetchAsync<T>(object criteria) => AsTask(() => Fetch<T>(criteria));

        /// <summary>Deletes by criteria through the object's DataPortal_Delete.</summary>
        public static void Delete<T>(object criteria) => Root("Delete", () =>
        {
            object obj = Instantiate(typeof(T));
            Invoke(obj, "DataPortal_Delete", new[] { criteria }, false, true);
            return null;
        });

        public static Task DeleteAsync<T>(object criteria) => AsTask(() => { Delete<T>(criteria); return true; });

        /// <summary>Saves a root object or list (insert, update or delete by its state) and returns the saved copy.</summary>
        public static T Update<T>(T obj) => (T)Root("Update", () => DoUpdate(obj));

        /// <summary>Runs a command object's DataPortal_Execute and returns the executed copy.</summary>
        public static T Execute<T>(T command) => (T)Root("Execute", () => DoUpdate(command));

        public static Task<T> ExecuteAsync<T>(T command) => AsTask(() => Execute(command));

        #endregion

        #region Child objects

        public static T CreateChild<T>(params object[] parameters) => (T)Child("CreateChild", () =>
        {
            object obj = Instantiate(typeof(T));
            var target = obj as IDataPortalTarget;
            target?.MarkAsChild();
            target?.MarkNew();
            Invoke(obj, "Child_Create", parameters ?? s_noArgs, parameters == null || parameters.Length == 0, false);
            return obj;
        });

        public static T FetchChild<T>(params object[] parameters) => (T)Child("FetchChild", () =>
        {
            object obj = Instantiate(typeof(T));
            var target = obj as IDataPortalTarget;
            target?.MarkAsChild();
            target?.MarkOld();
            Invoke(obj, "Child_Fetch", parameters ?? s_noArgs, false, false);
            return obj;
        });

        /// <summary>Deletes, inserts or updates a changed child (by its state); a list updates its children.</summary>
        public static void UpdateChild(object child, params object[] parameters) => Child("UpdateChild", () =>
        {
            parameters = parameters ?? s_noArgs;
            if (child is ITrackStatus status && !status.IsDirty) return null;
            if (child is Core.BusinessBase business)
            {
                var target = (IDataPortalTarget)business;
                if (business.IsDeleted)
                {
                    if (!business.IsNew) Invoke(child, "Child_DeleteSelf", parameters, false, false);
                    target.MarkNew();
                }
                else if (business.IsNew)
                {
                    Invoke(child, "Child_Insert", parameters, false, false);
                    target.MarkOld();
                }
                else
                {
                    Invoke(child, "Child_Update", parameters, false, false);
                    target.MarkOld();
                }
            }
            else
                Invoke(child, "Child_Update", parameters, false, false);
            return null;
        });

        #endregion

        #region Operations

        private static object DoCreate(Type type, object[] args)
        {
            object obj = Instantiate(type);
            (obj as IDataPortalTarget)?.MarkNew();
            Invoke(obj, "DataPortal_Create", args, args.Length == 0, true);
            return obj;
        }

        private static object DoFetch(Type type, object[] args)
        {
            object obj = Instantiate(type);
            (obj as IDataPortalTarget)?.MarkOld();
            Invoke(obj, "DataPortal_Fetch", args, false, true);
            return obj;
        }

        /// <summary>Works on a copy, so a failure leaves the caller's object as it was.</summary>
        private static object DoUpdate(object original)
        {
            object obj = original is ICloneable cloneable ? cloneable.Clone() : original;
            if (obj is Core.BusinessBase business)
            {
                var target = (IDataPortalTarget)business;
                if (business.IsDeleted)
                {
                    if (!business.IsNew) Invoke(obj, "DataPortal_DeleteSelf", s_noArgs, false, true);
                    target.MarkNew();
                }
                else if (business.IsNew)
                {
                    Invoke(obj, "DataPortal_Insert", s_noArgs, false, true);
                    target.MarkOld();
                }
                else
                {
                    Invoke(obj, "DataPortal_Update", s_noArgs, false, true);
                    target.MarkOld();
                }
            }
            else if (obj is IEditableCollection)
                Invoke(obj, "DataPortal_Update", s_noArgs, false, true);
            else
                Invoke(obj, "DataPortal_Execute", s_noArgs, false, true);
            return obj;
        }

        private static object Instantiate(Type type)
        {
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, s_noArgs, null);
        }

        /// <summary>
        /// Root calls share one portal context (DbContextManager) with the calls nested in them;
        /// failures come out as DataPortalException.
        /// </summary>
        private static object Root(string operation, Func<object> call)
        {
            using (PortalContext.Enter())
            {
                try
                {
                    return call();
                }
                catch (DataPortalException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new DataPortalException("DataPortal." + operation + " failed (" + ex.Message + ")", ex);
                }
            }
        }

        private static object Child(string operation, Func<object> call)
        {
            try
            {
                return call();
            }
            catch (DataPortalException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataPortalException("ChildDataPortal." + operation + " failed (" + ex.Message + ")", ex);
            }
        }

        /// <summary>The call runs at once; the task carries its result or failure.</summary>
        private static Task<T> AsTask<T>(Func<T> call)
        {
            var source = new TaskCompletionSource<T>();
            try
            {
                source.SetResult(call());
            }
            catch (Exception ex)
            {
                source.SetException(ex);
            }
            return source.Task;
        }

        #endregion

        #region Method lookup

        /// <summary>
        /// Calls the named method that fits the arguments. A missing parameterless Create method
        /// is allowed (nothing to initialise); root methods honour [Transactional].
        /// </summary>
        private static void Invoke(object obj, string name, object[] args, bool optional, bool root)
        {
            MethodInfo method = FindMethod(obj.GetType(), name, args, out object[] callArgs);
            if (method == null)
            {
                if (optional) return;
                throw new MissingMethodException(obj.GetType().FullName + "." + name + "(" +
                    string.Join(", ", args.Select(a => a?.GetType().Name ?? "null")) + ") was not found.");
            }
            var transactional = root ? method.GetCustomAttribute<TransactionalAttribute>(true) : null;
            if (transactional != null && transactional.TransactionType != TransactionalTypes.Manual)
            {
                using (var scope = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
                {
                    Call(method, obj, callArgs);
                    scope.Complete();
                }
            }
            else
                Call(method, obj, callArgs);
        }

        private static void Call(MethodInfo method, object obj, object[] args)
        {
            try
            {
                method.Invoke(obj, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// The most derived method of that name whose parameters take the arguments; among several
        /// the one with the closest parameter types. A params object[] method takes any arguments.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, object[] args, out object[] callArgs)
        {
            callArgs = args;
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo best = null;
                int bestScore = int.MaxValue;
                object[] bestArgs = null;
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != name) continue;
                    var parameters = method.GetParameters();
                    int score;
                    object[] packed = args;
                    if (parameters.Length == 1 && parameters[0].ParameterType == typeof(object[]) && parameters[0].IsDefined(typeof(ParamArrayAttribute), false))
                    {
                        score = 1000;
                        packed = new object[] { args };
                    }
                    else if (parameters.Length != args.Length)
                        continue;
                    else
                    {
                        score = 0;
                        for (int i = 0; i < args.Length && score >= 0; i++)
                        {
                            int distance = Distance(parameters[i].ParameterType, args[i]);
                            score = distance < 0 ? -1 : score + distance;
                        }
                        if (score < 0) continue;
                    }
                    if (score < bestScore)
                    {
                        best = method;
                        bestScore = score;
                        bestArgs = packed;
                    }
                }
                if (best != null)
                {
                    callArgs = bestArgs;
                    return best;
                }
            }
            // A typed array (Dto[]) passed to a params object[] factory arrives as the argument list
            // itself; as CSLA does, it is then tried as one argument.
            if (args.GetType() != typeof(object[]))
                return FindMethod(type, name, new object[] { args }, out callArgs);
            // As CSLA does, a method then found by its name alone gets the leading arguments it takes
            // (a list's Child_Update(ids) saves a new child by its Child_Insert()).
            for (Type t = type; t != null; t = t.BaseType)
            {
                var byName = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length < args.Length).ToArray();
                if (byName.Length == 1 && byName[0].GetParameters().Select((p, i) => Distance(p.ParameterType, args[i])).All(d => d >= 0))
                {
                    callArgs = args.Take(byName[0].GetParameters().Length).ToArray();
                    return byName[0];
                }
            }
            return null;
        }

        /// <summary>How far the argument's type is from the parameter's (0 = same); -1 if it does not fit.</summary>
        private static int Distance(Type parameterType, object arg)
        {
            if (arg == null)
                return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null ? 1 : -1;
            Type argType = arg.GetType();
            Type target = Nullable.GetUnderlyingType(parameterType) ?? parameterType;
            if (!target.IsAssignableFrom(argType)) return -1;
            if (target == argType) return 0;
            if (target.IsInterface) return 50;
            int distance = 0;
            for (Type t = argType; t != null && t != target; t = t.BaseType) distance++;
            return distance;
        }

        #endregion
    }

    /// <summary>
    /// Items shared by the calls of one data portal operation and the calls nested in it (the
    /// DbContextManager keeps its context here).
    /// </summary>
    internal static class PortalContext
    {
        private static readonly AsyncLocal<Dictionary<string, object>> s_items = new AsyncLocal<Dictionary<string, object>>();

        public static Dictionary<string, object> Items => s_items.Value;

        /// <summary>Opens a context unless one is open; disposing the outermost closes it.</summary>
        public static IDisposable Enter()
        {
            if (s_items.Value != null) return null;
            s_items.Value = new Dictionary<string, object>();
            return new Scope();
        }

        private sealed class Scope : IDisposable
        {
            public void Dispose() => s_items.Value = null;
        }
    }
}
