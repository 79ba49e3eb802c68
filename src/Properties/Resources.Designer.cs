namespace Mega_Lotto.Properties {
    
    /// <summary>
    ///   The strongly typed class of Resources.resx, in the form Visual Studio's resource
    ///   designer writes: the sound clips, each read as a stream.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Mega_Lotto.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream pink_floyd {
            get {
                return ResourceManager.GetStream("pink_floyd");
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream lauper {
            get {
                return ResourceManager.GetStream("lauper");
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream xylophone {
            get {
                return ResourceManager.GetStream("xylophone");
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream charge {
            get {
                return ResourceManager.GetStream("charge");
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream take_money {
            get {
                return ResourceManager.GetStream("take_money");
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream click {
            get {
                return ResourceManager.GetStream("click");
            }
        }
    }
}
