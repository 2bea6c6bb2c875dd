// Strongly typed resource class for the labels of the built-in lookup list items (LookupListItems.resx).
namespace HomeBase.ResourceFiles {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LookupListItems {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("HomeBase.ResourceFiles.LookupListItems", typeof(LookupListItems).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string customer_customer {
            get {
                return ResourceManager.GetString("customer_customer", resourceCulture);
            }
        }

        internal static string customer_instore {
            get {
                return ResourceManager.GetString("customer_instore", resourceCulture);
            }
        }

        internal static string customer_onlinecustomer {
            get {
                return ResourceManager.GetString("customer_onlinecustomer", resourceCulture);
            }
        }

        internal static string customer_soltebex {
            get {
                return ResourceManager.GetString("customer_soltebex", resourceCulture);
            }
        }

        internal static string size_12mo {
            get {
                return ResourceManager.GetString("size_12mo", resourceCulture);
            }
        }

        internal static string size_16mo {
            get {
                return ResourceManager.GetString("size_16mo", resourceCulture);
            }
        }

        internal static string size_24mo {
            get {
                return ResourceManager.GetString("size_24mo", resourceCulture);
            }
        }

        internal static string size_32mo {
            get {
                return ResourceManager.GetString("size_32mo", resourceCulture);
            }
        }

        internal static string size_48mo {
            get {
                return ResourceManager.GetString("size_48mo", resourceCulture);
            }
        }

        internal static string size_4to {
            get {
                return ResourceManager.GetString("size_4to", resourceCulture);
            }
        }

        internal static string size_64mo {
            get {
                return ResourceManager.GetString("size_64mo", resourceCulture);
            }
        }

        internal static string size_8vo {
            get {
                return ResourceManager.GetString("size_8vo", resourceCulture);
            }
        }

        internal static string size_atlasfolio {
            get {
                return ResourceManager.GetString("size_atlasfolio", resourceCulture);
            }
        }

        internal static string size_doubleelephant {
            get {
                return ResourceManager.GetString("size_doubleelephant", resourceCulture);
            }
        }

        internal static string size_elephantfolio {
            get {
                return ResourceManager.GetString("size_elephantfolio", resourceCulture);
            }
        }

        internal static string size_folio {
            get {
                return ResourceManager.GetString("size_folio", resourceCulture);
            }
        }

        internal static string weight_g {
            get {
                return ResourceManager.GetString("weight_g", resourceCulture);
            }
        }

        internal static string weight_kg {
            get {
                return ResourceManager.GetString("weight_kg", resourceCulture);
            }
        }

        internal static string weight_lb {
            get {
                return ResourceManager.GetString("weight_lb", resourceCulture);
            }
        }

        internal static string weight_ounce {
            get {
                return ResourceManager.GetString("weight_ounce", resourceCulture);
            }
        }
    }
}
