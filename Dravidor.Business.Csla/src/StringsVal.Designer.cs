namespace Dravidor.Business.Csla {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringsVal {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringsVal() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dravidor.Business.Csla.StringsVal", typeof(StringsVal).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ABN must consist of digits only.
        /// </summary>
        public static string ABNDigitsOnlyRule {
            get {
                return ResourceManager.GetString("ABNDigitsOnlyRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ABN is invalid.
        /// </summary>
        public static string ABNIsInvalid {
            get {
                return ResourceManager.GetString("ABNIsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ABN is required to be 11 digits.
        /// </summary>
        public static string ABNLengthRule {
            get {
                return ResourceManager.GetString("ABNLengthRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character {0} is invalid..
        /// </summary>
        public static string CharIsInvalid {
            get {
                return ResourceManager.GetString("CharIsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is invalid..
        /// </summary>
        public static string IsInvalid {
            get {
                return ResourceManager.GetString("IsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} must contain unique values..
        /// </summary>
        public static string IsNotUnique {
            get {
                return ResourceManager.GetString("IsNotUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Each {0} must be different.
        /// </summary>
        public static string KeywordRepeated {
            get {
                return ResourceManager.GetString("KeywordRepeated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is required..
        /// </summary>
        public static string KeywordRequired {
            get {
                return ResourceManager.GetString("KeywordRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value for double precision is {0}.
        /// </summary>
        public static string MaxValueDoubleRule {
            get {
                return ResourceManager.GetString("MaxValueDoubleRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value allowed is {0} to ensure no rounding errors occur due to pseudo-precision of .net double.
        /// </summary>
        public static string MaxValueDoubleWarning {
            get {
                return ResourceManager.GetString("MaxValueDoubleWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum value is {0}.
        /// </summary>
        public static string MaxValueRule {
            get {
                return ResourceManager.GetString("MaxValueRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum value for double precision is {0}.
        /// </summary>
        public static string MinValueDoublePropertyRule {
            get {
                return ResourceManager.GetString("MinValueDoublePropertyRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum value allowed is {0} to ensure no rounding errors occur due to pseudo-precision of .net double.
        /// </summary>
        public static string MinValueDoubleRule {
            get {
                return ResourceManager.GetString("MinValueDoubleRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum value is {0}.
        /// </summary>
        public static string MinValueRule {
            get {
                return ResourceManager.GetString("MinValueRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1} is invalid..
        /// </summary>
        public static string ObjectInvalid {
            get {
                return ResourceManager.GetString("ObjectInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path {0} does not exist..
        /// </summary>
        public static string PathDoesNotExist {
            get {
                return ResourceManager.GetString("PathDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot contain spaces..
        /// </summary>
        public static string StringCannotContainSpaces {
            get {
                return ResourceManager.GetString("StringCannotContainSpaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} can only contain letters and digits..
        /// </summary>
        public static string StringCanOnlyBeLettersAndOrDigits {
            get {
                return ResourceManager.GetString("StringCanOnlyBeLettersAndOrDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} contains invalid characters. The following are invalid: {1}..
        /// </summary>
        public static string StringContainsInvalidChar {
            get {
                return ResourceManager.GetString("StringContainsInvalidChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} contains invalid words. The following are invalid: {1}..
        /// </summary>
        public static string StringContainsInvalidWord {
            get {
                return ResourceManager.GetString("StringContainsInvalidWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is too long. The maximum length is {1}..
        /// </summary>
        public static string StringMaxLengthRule {
            get {
                return ResourceManager.GetString("StringMaxLengthRule", resourceCulture);
            }
        }
    }
}
