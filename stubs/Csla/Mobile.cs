// Stand-in for CSLA .NET (Csla.dll): MobileObject, whose state travels only through its
// OnGetState / OnSetState overrides (here when the object is serialized, e.g. by Clone()).
// Own code written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Csla.Serialization.Mobile;

namespace Csla.Serialization.Mobile
{
    public enum StateMode
    {
        Serialization,
        Undo
    }

    /// <summary>The named values an object writes in OnGetState and reads back in OnSetState.</summary>
    [Serializable]
    public class SerializationInfo
    {
        // Two lists rather than a dictionary: a dictionary is only filled at the end of
        // deserialization, after the object reading this state has been built.
        private readonly List<string> _names = new List<string>();
        private readonly List<object> _values = new List<object>();

        public void AddValue(string name, object value)
        {
            int index = _names.IndexOf(name);
            if (index >= 0) _values[index] = value;
            else
            {
                _names.Add(name);
                _values.Add(value);
            }
        }

        public T GetValue<T>(string name)
        {
            int index = _names.IndexOf(name);
            return index >= 0 && _values[index] != null ? (T)_values[index] : default(T);
        }
    }
}

namespace Csla.Core
{
    /// <summary>An object serialized through its OnGetState / OnSetState.</summary>
    [Serializable]
    public abstract class MobileObject : ISerializable
    {
        protected virtual void OnGetState(Serialization.Mobile.SerializationInfo info, StateMode mode)
        {
        }

        protected virtual void OnSetState(Serialization.Mobile.SerializationInfo info, StateMode mode)
        {
        }

        void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            var state = new Serialization.Mobile.SerializationInfo();
            OnGetState(state, StateMode.Serialization);
            info.SetType(typeof(MobileObjectReference));
            info.AddValue("type", GetType().AssemblyQualifiedName);
            info.AddValue("state", state);
        }

        /// <summary>Builds the object again (parameterless constructor) and hands it its state.</summary>
        [Serializable]
        private sealed class MobileObjectReference : ISerializable, IObjectReference
        {
            private readonly Type _type;
            private readonly Serialization.Mobile.SerializationInfo _state;

            private MobileObjectReference(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
            {
                _type = Type.GetType(info.GetString("type"), true);
                _state = (Serialization.Mobile.SerializationInfo)info.GetValue("state", typeof(Serialization.Mobile.SerializationInfo));
            }

            public object GetRealObject(StreamingContext context)
            {
                var obj = (MobileObject)Activator.CreateInstance(_type, true);
                obj.OnSetState(_state, StateMode.Serialization);
                return obj;
            }

            void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
                => throw new NotSupportedException();
        }
    }
}
