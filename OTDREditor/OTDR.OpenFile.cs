using System;
using System.ComponentModel;
using System.IO;

namespace OTDREditor
{
    public partial class OTDR : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Opens the file only when the instrument is an MT1000 and returns the stream loader's
        /// result; returns false for any other model.
        /// </summary>
        public bool openCfgFile(string filePath)
        {
            Console.WriteLine("openCfgFile() path = {0}", filePath);

            if (IsInstrumentMT1000 == false)
                return false;

            // A missing file throws here rather than returning false.
            FileStream src = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            bool ret = openCfgFile(src);
            src.Close();

            return ret;
        }
    }
}
