/*
 * Pairs a value with a file path; ToString and GetHashCode read only Value, so FilePath never
 * affects either result.
 */
using System;

namespace Dravidor.Business {
    [Serializable]
    public class FilePathValueItem<T> {
        public string FilePath {
            get;
            set;
        }

        public T Value {
            get;
            set;
        }

        public override string ToString() {
            return this.Value.ToString();
        }

        public override int GetHashCode() {
            return this.Value.GetHashCode();
        }
    }
}
