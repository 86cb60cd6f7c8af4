using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace Translator
{
    public delegate void NotifyHandler();

    public class ResourceMngr
    {
        private static volatile String m_FiveCharLang;   //e.g., "en-US" or "jp-JP"
        private static volatile System.Resources.ResourceManager mngr;
        private static event NotifyHandler m_notifyHandler;
        public static event NotifyHandler NotifyObservers 
        {
            add { m_notifyHandler +=  value; }
            remove { m_notifyHandler -= value; }
        }
        public ResourceMngr() { }

        public static void FireEvent(string val)
        {
            if (null != m_notifyHandler)
            {
                foreach (NotifyHandler handler in m_notifyHandler.GetInvocationList())
                {
                    handler.DynamicInvoke();
                }
            }
        }

        public static String GetString(String key)
        {
            // Lazily created on first use by either GetString or SwitchLanguage.
            if (mngr == null)
            {
                mngr = new System.Resources.ResourceManager("TRANSLATOR.Main", 
                        System.Reflection.Assembly.GetExecutingAssembly());
            }            
            try
            {
                // A missing key makes ResourceManager.GetString return null, so Replace throws and
                // the catch yields "???"; stored "\n" escapes become real line breaks.
                return mngr.GetString(key).Replace("\\n", Environment.NewLine);
            }
            catch (Exception)
            {                
                return "???";
            }
        }

        public static bool SwitchLanguage(string inFiveCharLang)
        {
            if (mngr == null)
            {
                mngr = new System.Resources.ResourceManager("TRANSLATOR.Main",
                            System.Reflection.Assembly.GetExecutingAssembly());
            }     
            // Compares against the current thread culture, not m_FiveCharLang, so an unchanged
            // language fires no event and returns false.
            if (CultureInfo.CurrentCulture.Name.Equals(inFiveCharLang))
            {
                return false;
            }
            m_FiveCharLang = inFiveCharLang;
            var cultureInfo = CultureInfo.CreateSpecificCulture(inFiveCharLang);

            // Defaults cover threads created after this call; threads already running keep their
            // old culture except the current one, set below.
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;//Sets current culture for all the threads
            //Optional: to set specific thread culture:
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // The argument is not passed on; handlers take no parameters and must read the new
            // language themselves.
            FireEvent(inFiveCharLang);
            return true;
        }

        public static String getCurrentLanguageStr()
        {
            // Null until SwitchLanguage has changed the culture at least once.
            return m_FiveCharLang;
        }
        public static String getCurrentCulture()
        {
            return System.Globalization.CultureInfo.CurrentCulture.Name;
        }
    }
}
