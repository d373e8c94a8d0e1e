/*
 * Builds sorted maps from enum values, stored as their integral type T, to display names. AddRange
 * walks every declared value of an enum through a name callback and skips zero. The overload
 * taking exclusive flags also records those flags in ExclusiveFlags. The factory methods create a
 * byte, short, int or long dictionary and fill it that way; keys sort in T's numeric order.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.Business
{
    //manage flags enums that require strings to a dictionary

    [Serializable]
    public class FlagsDictionary<T> : SortedDictionary<T, string>, IFlagsDictionary
        where T : struct, IComparable, IConvertible
    {
        /// <summary>
        /// Null until an AddRange overload with exclusive flags runs. That overload replaces the
        /// array, and an empty params list leaves an empty array, not null.
        /// </summary>
        public T[] ExclusiveFlags { get; set; }

        public void AddEnumValueAndFriendlyName<E>(E enumValue, Func<E, string> getFriendlyName)
            where E : struct, IConvertible
        {
            // Zero is skipped, so a member with value 0 never gets an entry.
            if (Convert.ToUInt64(enumValue) == 0)
                return;
            string name = getFriendlyName(enumValue);
            // Unboxing to T works only when T is exactly E's underlying type; otherwise it throws
            // InvalidCastException. Add throws ArgumentException for an existing key, so two
            // members sharing a value, or a second AddRange for the same enum, throw.
            Add((T)(object)enumValue, name);
        }

        public void AddRange<E>(Func<E, string> getFriendlyName)
            where E : struct, IConvertible
        {
            foreach (E value in Enum.GetValues(typeof(E)))
                AddEnumValueAndFriendlyName(value, getFriendlyName);
        }

        public void AddRange<E>(Func<E, string> getFriendlyName, params E[] exclusiveFlags)
            where E : struct, IConvertible
        {
            // Entries are added before ExclusiveFlags is set, so if Add throws, ExclusiveFlags
            // keeps its previous value.
            AddRange(getFriendlyName);
            var list = new List<T>();
            foreach (var flag in exclusiveFlags)
                list.Add((T)(object)flag);
            ExclusiveFlags = list.ToArray();
        }
    }

    [Serializable]
    public class ByteFlagsDictionary : FlagsDictionary<byte>
    {
    }

    [Serializable]
    public class ShortFlagsDictionary : FlagsDictionary<short>
    {
    }

    [Serializable]
    public class IntFlagsDictionary : FlagsDictionary<int>
    {
    }

    [Serializable]
    public class LongFlagsDictionary : FlagsDictionary<long>
    {
    }

    public static class FlagsDictionaryFactory
    {
        /// <summary>
        /// Each call returns a new dictionary. The enum's underlying type must be byte here, and
        /// likewise short, int and long in the factories below.
        /// </summary>
        public static ByteFlagsDictionary NewByteFlagsDictionary<T>(Func<T, string> getFriendlyName,
                                                                    params T[] exclusiveFlags)
            where T : struct, IConvertible
        {
            var dic = new ByteFlagsDictionary();
            dic.AddRange(getFriendlyName, exclusiveFlags);
            return dic;
        }

        public static ShortFlagsDictionary NewShortFlagsDictionary<T>(Func<T, string> getFriendlyName,
                                                                      params T[] exclusiveFlags)
            where T : struct, IConvertible
        {
            var dic = new ShortFlagsDictionary();
            dic.AddRange(getFriendlyName, exclusiveFlags);
            return dic;
        }

        public static IntFlagsDictionary NewIntFlagsDictionary<T>(Func<T, string> getFriendlyName,
                                                                  params T[] exclusiveFlags) where T : struct, IConvertible
        {
            var dic = new IntFlagsDictionary();
            dic.AddRange(getFriendlyName, exclusiveFlags);
            return dic;
        }

        public static LongFlagsDictionary NewLongFlagsDictionary<T>(Func<T, string> getFriendlyName,
                                                                    params T[] exclusiveFlags)
            where T : struct, IConvertible
        {
            var dic = new LongFlagsDictionary();
            dic.AddRange(getFriendlyName, exclusiveFlags);
            return dic;
        }
    }
}
