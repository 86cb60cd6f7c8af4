using System;
using System.Runtime.InteropServices;

namespace F210_
{
    /// <summary>
    /// 业务设置: the user settings block (cable, link and element pass settings) of the settings
    /// file, stored as the packed USER_SETTING_STRUCT.
    /// </summary>
    public class BusinessSettings
    {
        public USER_SETTING_STRUCT userSettings;

        public BusinessSettings()
        {
            userSettings = UserSettingsFile.NewUserSettings();
        }

        public static int getSize()
        {
            // The marshalled size of the packed struct, which can differ from its managed size;
            // reading and writing both use it.
            return Marshal.SizeOf(typeof(USER_SETTING_STRUCT));
        }

        public static byte[] getBytes(BusinessSettings business)
        {
            byte[] data = new byte[getSize()];
            IntPtr ptr = Marshal.AllocHGlobal(data.Length);
            try
            {
                // false because the fresh unmanaged block holds no earlier structure to release.
                Marshal.StructureToPtr(business.userSettings, ptr, false);
                Marshal.Copy(ptr, data, 0, data.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return data;
        }

        // 返回读取的字节数
        public static int parseBusiness(BusinessSettings business, byte[] data, int startIndex)
        {
            int size = getSize();
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // Throws if data holds fewer than getSize() bytes from startIndex onward.
                Marshal.Copy(data, startIndex, ptr, size);
                business.userSettings = (USER_SETTING_STRUCT)Marshal.PtrToStructure(ptr, typeof(USER_SETTING_STRUCT));
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            // The caller advances its offset by this count to reach the next block.
            return size;
        }
    }
}
