namespace Dravidor.Cooperative.AutoCAD {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringsSca {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringsSca() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dravidor.Cooperative.AutoCAD.StringsSca", typeof(StringsSca).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create model.
        /// </summary>
        internal static string CreateModelCaption {
            get {
                return ResourceManager.GetString("CreateModelCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The drawing could not be saved..
        /// </summary>
        internal static string DwgSaveFailed {
            get {
                return ResourceManager.GetString("DwgSaveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identity data.
        /// </summary>
        internal static string IdentityData {
            get {
                return ResourceManager.GetString("IdentityData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identity data could not be added to {0}..
        /// </summary>
        internal static string IdentityDataAddFailed {
            get {
                return ResourceManager.GetString("IdentityDataAddFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identity data could not be deleted..
        /// </summary>
        internal static string IdentityDataDeleteFailed {
            get {
                return ResourceManager.GetString("IdentityDataDeleteFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This drawing is already a drawing of a job and cannot become a model..
        /// </summary>
        internal static string ModelAddErrorDwgIsDrawing {
            get {
                return ResourceManager.GetString("ModelAddErrorDwgIsDrawing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This drawing is already a model..
        /// </summary>
        internal static string ModelAddErrorDwgIsModel {
            get {
                return ResourceManager.GetString("ModelAddErrorDwgIsModel", resourceCulture);
            }
        }
    }
}
