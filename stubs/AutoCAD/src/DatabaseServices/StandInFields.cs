// Stand-in for AutoCAD: the stand-in's own field machinery (not an AutoCAD API). Every drawing
// object keeps its state in plain fields; this class copies them (undo of aborted transactions,
// Clone, deep clone) and writes/reads them as XML (the stand-in's drawing file format).
// Drawing objects never hold other drawing objects directly, only ObjectIds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal static class StandInFields
    {
        private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>The stored fields of a type and its bases (not [NonSerialized], not events).</summary>
        internal static FieldInfo[] Fields(Type type)
        {
            lock (_fields)
            {
                if (_fields.TryGetValue(type, out var f))
                    return f;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t.Assembly == typeof(StandInFields).Assembly; t = t.BaseType)
                {
                    foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (fi.IsNotSerialized || typeof(Delegate).IsAssignableFrom(fi.FieldType))
                            continue;
                        list.Add(fi);
                    }
                }
                return _fields[type] = list.ToArray();
            }
        }

        // ---- copies ----

        internal static object[] Snapshot(object obj) => Fields(obj.GetType()).Select(f => DeepCopy(f.GetValue(obj))).ToArray();

        internal static void Restore(object obj, object[] values)
        {
            var fields = Fields(obj.GetType());
            for (int i = 0; i < fields.Length; i++)
                fields[i].SetValue(obj, DeepCopy(values[i]));
        }

        /// <summary>A new object of the same type with deep copies of the stored fields.</summary>
        internal static T CloneObject<T>(T obj) where T : class
        {
            var copy = FormatterServices.GetUninitializedObject(obj.GetType());
            foreach (var f in Fields(obj.GetType()))
                f.SetValue(copy, DeepCopy(f.GetValue(obj)));
            // Fields left out of the copy ([NonSerialized]) get their initial state from the type's initializer.
            if (copy is IStandInInit init)
                init.InitTransient();
            return (T)copy;
        }

        internal static object DeepCopy(object value)
        {
            if (value == null)
                return null;
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal)
                return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(DeepCopy(array.GetValue(i)), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list)
                    copy.Add(DeepCopy(item));
                return copy;
            }
            // Value types are copied by value: ObjectId, TypedValue, Matrix3d and the others hold nothing
            // that is changed after they are made.
            if (type.IsValueType)
                return value;
            if (value is DBObject)
                throw new InvalidOperationException("A drawing object must not hold another drawing object.");
            if (type.Assembly != typeof(StandInFields).Assembly)
                return value; // framework value types (e.g. Guid, DateTime)
            return CloneObject(value);
        }

        /// <summary>Every ObjectId held in the object's fields, with a way to replace it.</summary>
        internal static void MapIds(object obj, Func<ObjectId, ObjectId> map)
        {
            foreach (var f in Fields(obj.GetType()))
            {
                var v = f.GetValue(obj);
                var mapped = MapValue(v, map);
                if (!ReferenceEquals(mapped, v) || v is ObjectId || v is TypedValue)
                    f.SetValue(obj, mapped);
            }
        }

        private static object MapValue(object v, Func<ObjectId, ObjectId> map)
        {
            switch (v)
            {
                case null: return null;
                case ObjectId id: return map(id);
                case TypedValue tv: return tv.Value is ObjectId tid ? new TypedValue(tv.TypeCode, map(tid)) : v;
                case string _: return v;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum)
                return v;
            if (v is IList list)
            {
                for (int i = 0; i < list.Count; i++)
                    list[i] = MapValue(list[i], map);
                return v;
            }
            if (type.Assembly == typeof(StandInFields).Assembly && !(v is DBObject) && !type.IsValueType)
            {
                MapIds(v, map);
                return v;
            }
            return v;
        }

        /// <summary>The ids an object refers to: not its owner, not the records of a table it owns.</summary>
        internal static void CollectIds(object obj, HashSet<ObjectId> ids)
        {
            foreach (var f in Fields(obj.GetType()))
            {
                if (f.Name == "_ownerId" || f.Name == "_records" || f.Name == "_entries" || f.Name == "_entities")
                    continue;
                Collect(f.GetValue(obj), ids);
            }
        }

        private static void Collect(object v, HashSet<ObjectId> ids)
        {
            switch (v)
            {
                case null: return;
                case ObjectId id: if (!id.IsNull) ids.Add(id); return;
                case TypedValue tv: if (tv.Value is ObjectId tid && !tid.IsNull) ids.Add(tid); return;
                case string _: return;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum)
                return;
            if (v is IList list)
            {
                foreach (var item in list)
                    Collect(item, ids);
                return;
            }
            if (type.Assembly == typeof(StandInFields).Assembly && !(v is DBObject))
                CollectIds(v, ids);
        }

        // ---- XML ----

        internal static XElement Write(string elementName, object obj)
        {
            // Drawings are stored as this XML, one element per object with one "f" child per
            // stored field, instead of the binary DWG format AutoCAD writes.
            var e = new XElement(elementName);
            foreach (var f in Fields(obj.GetType()))
            {
                var v = f.GetValue(obj);
                if (v == null)
                    continue;
                var fe = new XElement("f", new XAttribute("n", f.DeclaringType.Name + "." + f.Name));
                WriteValue(fe, v);
                e.Add(fe);
            }
            return e;
        }

        internal static void Read(XElement e, object obj, Database db)
        {
            var byName = Fields(obj.GetType()).ToDictionary(f => f.DeclaringType.Name + "." + f.Name);
            foreach (var fe in e.Elements("f"))
            {
                if (!byName.TryGetValue((string)fe.Attribute("n"), out var f))
                    continue; // a field of another version of the stand-in
                f.SetValue(obj, ReadValue(fe, f.FieldType, db));
            }
        }

        private static void WriteValue(XElement e, object v)
        {
            switch (v)
            {
                case string s: e.Value = s; return;
                case bool b: e.Value = b ? "1" : "0"; return;
                case double d: e.Value = d.ToString("R", Inv); return;
                // An id is written as its handle and read back against the database being loaded;
                // AutoCAD keeps handles in DWG, not as text.
                case ObjectId id: e.Value = id.IsNull ? "0" : id.Handle.ToString(); return;
                case Point3d p: e.Value = Join(p.X, p.Y, p.Z); return;
                case Vector3d p: e.Value = Join(p.X, p.Y, p.Z); return;
                case Point2d p: e.Value = Join(p.X, p.Y); return;
                case Vector2d p: e.Value = Join(p.X, p.Y); return;
                case Scale3d p: e.Value = Join(p.X, p.Y, p.Z); return;
                case Matrix3d m: e.Value = Join(m.ToArray()); return;
                case DateTime dt: e.Value = dt.ToString("o", Inv); return;
                case Guid g: e.Value = g.ToString(); return;
                case byte[] bytes: e.Value = Convert.ToBase64String(bytes); return;
                case TypedValue tv:
                    e.Add(new XAttribute("c", tv.TypeCode));
                    if (tv.Value != null)
                    {
                        // An enum (put into an integer group code) is stored as its number, as AutoCAD does.
                        var value = tv.Value is Enum ? Convert.ChangeType(tv.Value, Enum.GetUnderlyingType(tv.Value.GetType()), Inv) : tv.Value;
                        e.Add(new XAttribute("t", TypeTag(value)));
                        WriteValue(e, value);
                    }
                    return;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum)
            {
                e.Value = Convert.ToString(v, Inv);
                return;
            }
            if (v is IList list)
            {
                foreach (var item in list)
                {
                    var ie = new XElement("i");
                    if (item != null)
                        WriteValue(ie, item);
                    else
                        ie.Add(new XAttribute("null", "1"));
                    e.Add(ie);
                }
                return;
            }
            if (type.Assembly == typeof(StandInFields).Assembly)
            {
                if (!type.IsValueType)
                    e.Add(new XAttribute("type", type.FullName));
                foreach (var sub in Write("x", v).Elements())
                    e.Add(sub);
                return;
            }
            throw new NotSupportedException("The stand-in cannot store a " + type);
        }

        private static string Join(params double[] values) => string.Join(",", values.Select(d => d.ToString("R", Inv)));
        private static double[] Split(string s) => s.Split(',').Select(x => double.Parse(x, Inv)).ToArray();

        private static string TypeTag(object v)
        {
            switch (v)
            {
                case string _: return "str";
                case double _: return "d";
                case int _: return "i";
                case short _: return "s";
                case long _: return "l";
                case byte _: return "b";
                case bool _: return "bool";
                case ObjectId _: return "id";
                case Point3d _: return "p3";
                case Point2d _: return "p2";
                case Vector3d _: return "v3";
                case byte[] _: return "bin";
                default: throw new NotSupportedException("The stand-in cannot store a " + v.GetType() + " in a TypedValue.");
            }
        }

        private static Type TagType(string tag)
        {
            switch (tag)
            {
                case "str": return typeof(string);
                case "d": return typeof(double);
                case "i": return typeof(int);
                case "s": return typeof(short);
                case "l": return typeof(long);
                case "b": return typeof(byte);
                case "bool": return typeof(bool);
                case "id": return typeof(ObjectId);
                case "p3": return typeof(Point3d);
                case "p2": return typeof(Point2d);
                case "v3": return typeof(Vector3d);
                case "bin": return typeof(byte[]);
                default: throw new FormatException("Unknown value tag " + tag);
            }
        }

        private static object ReadValue(XElement e, Type type, Database db)
        {
            var s = e.Value;
            if (type == typeof(string)) return s;
            if (type == typeof(bool)) return s == "1";
            if (type == typeof(double)) return double.Parse(s, Inv);
            if (type == typeof(ObjectId)) return s == "0" ? ObjectId.Null : new ObjectId(db, long.Parse(s, NumberStyles.HexNumber, Inv));
            if (type == typeof(Point3d)) { var a = Split(s); return new Point3d(a[0], a[1], a[2]); }
            if (type == typeof(Vector3d)) { var a = Split(s); return new Vector3d(a[0], a[1], a[2]); }
            if (type == typeof(Point2d)) { var a = Split(s); return new Point2d(a[0], a[1]); }
            if (type == typeof(Vector2d)) { var a = Split(s); return new Vector2d(a[0], a[1]); }
            if (type == typeof(Scale3d)) { var a = Split(s); return new Scale3d(a[0], a[1], a[2]); }
            if (type == typeof(Matrix3d)) return new Matrix3d(Split(s));
            if (type == typeof(DateTime)) return DateTime.Parse(s, Inv, DateTimeStyles.RoundtripKind);
            if (type == typeof(Guid)) return Guid.Parse(s);
            if (type == typeof(byte[])) return Convert.FromBase64String(s);
            if (type == typeof(TypedValue))
            {
                short code = short.Parse((string)e.Attribute("c"), Inv);
                var tag = (string)e.Attribute("t");
                return tag == null ? new TypedValue(code) : new TypedValue(code, ReadValue(e, TagType(tag), db));
            }
            if (type.IsEnum) return Enum.Parse(type, s);
            if (type.IsPrimitive) return Convert.ChangeType(s, type, Inv);
            if (type.IsArray)
            {
                var items = e.Elements("i").ToList();
                var arr = Array.CreateInstance(type.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                    arr.SetValue(items[i].Attribute("null") != null ? null : ReadValue(items[i], type.GetElementType(), db), i);
                return arr;
            }
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(type);
                var itemType = type.GetGenericArguments()[0];
                foreach (var ie in e.Elements("i"))
                    list.Add(ie.Attribute("null") != null ? null : ReadValue(ie, itemType, db));
                return list;
            }
            var typeName = (string)e.Attribute("type");
            var actual = typeName != null ? typeof(StandInFields).Assembly.GetType(typeName, true) : type;
            var obj = FormatterServices.GetUninitializedObject(actual);
            Read(e, obj, db);
            if (obj is IStandInInit init)
                init.InitTransient();
            return obj;
        }
    }

    /// <summary>Objects whose [NonSerialized] fields need setting up after a copy or a read.</summary>
    internal interface IStandInInit
    {
        void InitTransient();
    }
}
