/*
 * WPF application class whose constructor publishes itself through a static field for access
 * elsewhere.
 */
using System.Windows;

namespace OBT_GUI {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        
        /// <summary>
        /// Instance
        /// </summary>
        public static OBT_GUI.App Instance;
        
        public App() {
            // Each new App overwrites this field, so the last one constructed wins.
            Instance = this;
        }
    }
}
