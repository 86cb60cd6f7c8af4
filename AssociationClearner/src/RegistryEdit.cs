using System;

namespace AssociationClearner
{
    public class RegistryEdit
    {
        public RegistryEdit()
        {
        }

        public void EditRegistry()
        {
            System.Windows.Forms.MessageBox.Show("!!!!!!!!!!!! test");

            Action(".obcfg", "SEEKScenario");
            Action(".acm", "SEEKScenarioACM");
        }

        private void Action(string keyName, string newValue)
        {
            try
            {
                // OpenSubKey returns null when the extension is absent; the next call then throws
                // and only "ERROR!" is shown.
                var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyName, true);
                DeleteRegistry(key, "AppId");
                DeleteRegistry(key, "DeploymentProviderUrl");
                DeleteRegistry(key, "Guid");
                // The "None" default stands in for a missing default value, so an extension with
                // no default is always overwritten; a non-string default makes the cast throw into
                // the catch.
                if ((string)key.GetValue("", "None") != newValue)
                {
                    System.Windows.Forms.MessageBox.Show("Aruyo- ******");
                    key.SetValue("", (object)newValue);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("ERROR!");
            }
        }

        private void DeleteRegistry(Microsoft.Win32.RegistryKey key, string keyName)
        {
            // A stored value equal to "None" is indistinguishable from absence and is kept.
            var ret = (string)key.GetValue(keyName, "None");
            System.Windows.Forms.MessageBox.Show("[2] ret=" + ret);
            if (ret != "None")
            {
                System.Windows.Forms.MessageBox.Show("ARUYO- key=" + keyName);
                key.DeleteValue(keyName);
            }
        }
    }
}
