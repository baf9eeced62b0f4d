using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace DPSApp2
{
    /// <summary>
    /// Detects design mode even for nested controls, where a control's own Site is null.
    /// </summary>
    internal class DesignUtils
    {
        public static bool IsInRuntimeMode(IComponent component)
        {
            return !IsInDesignMode(component);
        }

        /// <summary>
        /// Walks up the parent chain until a sited component is found; a control with no sited
        /// ancestor counts as runtime.
        /// </summary>
        public static bool IsInDesignMode(IComponent component)
        {
            bool result = false;

            // If we have a component, and its being run, check the component
            if (component != null)
            {
                ISite site = component.Site;
                if (site != null)
                {
                    // we are in a supported container
                    result = site.DesignMode;
                }
                else
                {
                    // is the component itself a control
                    if (component is Control)
                    {
                        // if so then check its parent
                        result = IsInDesignMode(((Control)component).Parent);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opens a URL in the default browser; where the shell can't open it (Mono on Linux),
        /// through xdg-open.
        /// </summary>
        public static void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", url);
            }
        }

        public DesignUtils()
        {
        }
    }
}
