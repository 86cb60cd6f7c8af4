namespace F210_ {
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Bit values that can be ORed together into one state mask.
    /// </summary>
    public class FileState {
        public static int SN          = 1;
        public static int OPTIONS     = 2;
        public static int USER        = 4;
    }
    /// <summary>
    /// Bit values, one per instrument option, combined into a single mask.
    /// </summary>
    public class OptionCheckState
    {
        public static int OPM = 1;
        public static int OCID = 2;
        public static int LightSource = 4;
        public static int OTDR = 8;
        public static int VFL = 16;
        public static int SOLA = 32;
    }
    /// <summary>
    /// 导入导出的时候使用文件头，包含文件头校验值，机器型号
    /// </summary>
    public class ExportFileHeader {
        private const uint BELTARIX_COMPANY_FLAG = 0x494E4E4F;
        public static readonly String[]MACHINE_TYPE_ARRAY={"MINI2", 
            "MINI1", "View500", "View600", "A870", "F210","F210P","F216N","F225P","F226"};
        public static String MACHINE_TYPE = "";
        public uint crc32;
        public uint companyFlag;
        public byte[] machineType;
        public int sectionNum;
        public int[] sectionSize;
        public int modifyFlag;
        
        public static int getSize(){
            return 48;
        }

        public ExportFileHeader() {
            crc32 = 0;
            companyFlag = BELTARIX_COMPANY_FLAG;
            machineType = new byte[16];
            sectionNum = 0;
            sectionSize = new int[4];
            modifyFlag = 0;
        }

        /**
         * 
         * @return <0 表示错误, >= 0表示成功，返回偏移值
         */
        public static int parseFileHeader(ExportFileHeader fileHeader, byte[] data, int startIndex) {
            int curIdx = 0;
            fileHeader.crc32 = BitConverter.ToUInt32(data, curIdx + startIndex);
            curIdx += 4;

            // The checksum covers everything after the crc32 field up to the end of data, not just
            // the header, so startIndex is expected to be 0 and the buffer to hold the whole file.
            uint crcFile = EncryptUtils.CalcPartCheckSum(data,data.Length - curIdx, curIdx + startIndex); //此处不能用crc来校验，因为在c中会溢出
            if (fileHeader.crc32 != crcFile) {
                BeltarixLogUtils.WriteLogs("fileHeader.crc32 != crcFile");
                return -1;
            }

            fileHeader.companyFlag = BitConverter.ToUInt32(data, curIdx + startIndex);
            curIdx += 4;
            if(fileHeader.companyFlag != BELTARIX_COMPANY_FLAG){
                BeltarixLogUtils.WriteLogs("beltarixCompanyFlag != BELTARIX_COMPANY_FLAG");
                return -2 ;
            }

            Buffer.BlockCopy(data, curIdx + startIndex, fileHeader.machineType, 0, 16);
            curIdx += 16;
            String fileMachineType = Encoding.ASCII.GetString(fileHeader.machineType);
            
            CompareInfo compareIgnoreCase = CultureInfo.InvariantCulture.CompareInfo; //注意这里，此时忽略大小写了

            bool isFind = false;
            int compareResult;
            foreach (String machineType in MACHINE_TYPE_ARRAY)
            {
                // The 16-byte field is compared in full, so any padding after the model name must
                // not be NUL bytes or the names never match; a match also sets the static
                // MACHINE_TYPE for the whole process.
                compareResult=compareIgnoreCase.Compare(fileMachineType,machineType,CompareOptions.IgnoreCase);
                if(compareResult==0)
                {
                    isFind=true;
                    MACHINE_TYPE=machineType;
                }
            }
            if(!isFind)
            {
                BeltarixLogUtils.WriteLogs("MACHINE_TYPE != fileHeader.machineType");
                return -3;
            }

            fileHeader.sectionNum = BitConverter.ToInt32(data, curIdx + startIndex);
            curIdx += 4;
            // sectionNum may be 0 to 4; a larger value would overrun sectionSize, so it is
            // rejected before the loop reads the sizes.
            if (fileHeader.sectionNum < 0 || fileHeader.sectionNum > fileHeader.sectionSize.Length) {
                BeltarixLogUtils.WriteLogs("fileHeader.sectionNum out of range");
                return -5;
            }
            for (int i = 0; i < fileHeader.sectionNum; i++) {
                fileHeader.sectionSize[i] = BitConverter.ToInt32(data, curIdx + startIndex);
                curIdx += 4;
            }

            fileHeader.modifyFlag = BitConverter.ToInt32(data, curIdx + startIndex);
            curIdx += 4;
            // Only a header whose flag is 4 is accepted; the flag is then cleared in memory, so a
            // header written back by getBytes carries 0 and is rejected if parsed again.
            if(fileHeader.modifyFlag != 0x00000004) {
                BeltarixLogUtils.WriteLogs("flag presents the file has processed by pc!");
                return -4;
            }

            fileHeader.modifyFlag = 0;

            // The header always takes getSize() bytes, as getBytes writes it.
            return getSize();
        }

        /**
         *Gets the byte from file header
         * @param fileHeader
         * @return
         */

        public static byte[] getBytes(ExportFileHeader fileHeader){

            // The buffer is always 48 bytes, the size with 4 sections; with fewer sections the
            // tail after modifyFlag stays zero.
            int headerSize = getSize();
            byte[] headerData = new byte[headerSize];

            int curIdx = 0;

            Buffer.BlockCopy(BitConverter.GetBytes(fileHeader.crc32), 0, headerData, curIdx, 4);
            curIdx += 4;

            Buffer.BlockCopy(BitConverter.GetBytes(fileHeader.companyFlag), 0, headerData, curIdx, 4);
            curIdx += 4;

            Buffer.BlockCopy(fileHeader.machineType, 0, headerData, curIdx, 16);
            curIdx += 16;

            Buffer.BlockCopy(BitConverter.GetBytes(fileHeader.sectionNum), 0, headerData, curIdx, 4);
            curIdx += 4;

            for (int i = 0; i < fileHeader.sectionNum; i++) {
                Buffer.BlockCopy(BitConverter.GetBytes(fileHeader.sectionSize[i]), 0, headerData, curIdx, 4);
                curIdx += 4;
            }

            Buffer.BlockCopy(BitConverter.GetBytes(fileHeader.modifyFlag), 0, headerData, curIdx, 4);
            curIdx += 4;

            return headerData;
        }
    }

    /// <summary>
    /// Fixed 128-byte serial number record; the field sizes in getBytes, parseSn and deepCopy must
    /// stay in step with the constructor arrays.
    /// </summary>
    public class SerialNumber {
        public byte[] MachineName;
        public byte[] MachineType;
        public byte[] Month=new byte[3];
        public byte[] Year=new byte[3];
        public byte[] Date=new byte[3];
        public byte[] Number;
        public byte[] Address;
        public byte[] ucReserved;
        public uint ulCrc32;

        public SerialNumber(){
            MachineName = new byte[5];
            MachineType = new byte[4];
            Number = new byte[4];
            Address = new byte[2];
            ucReserved = new byte[100];
            ulCrc32 = 0;
        }

        public static int getSize(){
            return 128;
        }

        public static byte[] getBytes(SerialNumber sn){

            int snSize = getSize();
            byte[] snData = new byte[snSize];

            int curIdx = 0;
            Buffer.BlockCopy(sn.MachineName, 0, snData, curIdx, 5);
            curIdx += 5;
            Buffer.BlockCopy(sn.MachineType, 0, snData, curIdx, 4);
            curIdx += 4;
            Buffer.BlockCopy(sn.Month, 0, snData, curIdx, 3);
            curIdx += 3;
            Buffer.BlockCopy(sn.Year, 0, snData, curIdx, 3);
            curIdx += 3;
            Buffer.BlockCopy(sn.Date, 0, snData, curIdx, 3);
            curIdx += 3;
            Buffer.BlockCopy(sn.Number, 0, snData, curIdx, 4);
            curIdx += 4;
            Buffer.BlockCopy(sn.Address, 0, snData, curIdx, 2);
            curIdx += 2;
            Buffer.BlockCopy(sn.ucReserved, 0, snData, curIdx, 100);
            curIdx += 100;

            Buffer.BlockCopy(BitConverter.GetBytes(sn.ulCrc32), 0, snData, curIdx, 4);
            curIdx += 4;

            return snData;
        }

        /// <summary>
        /// Reads exactly 128 bytes from startIndex and returns 128; the stored ulCrc32 is read but
        /// not compared against anything here.
        /// </summary>
        public static int parseSn(SerialNumber sn, byte[] data, int startIndex){
            int curIdx = 0;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.MachineName, 0, 5);
            curIdx += 5;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.MachineType, 0, 4);
            curIdx += 4;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.Month, 0, 3);
            curIdx += 3;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.Year, 0, 3);
            curIdx += 3;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.Date, 0, 3);
            curIdx += 3;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.Number, 0, 4);
            curIdx += 4;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.Address, 0, 2);
            curIdx += 2;
            Buffer.BlockCopy(data, curIdx + startIndex, sn.ucReserved, 0, 100);
            curIdx += 100;

            sn.ulCrc32 = BitConverter.ToUInt32(data,curIdx + startIndex);
            curIdx += 4;

            return curIdx;
        }

        /// <summary>
        /// Cuts the text at the first NUL; a NUL at position 0 is left as is, so an empty field
        /// yields NUL characters rather than an empty string.
        /// </summary>
        private static string processFF(string str) {
            int index = -1;
            index = str.IndexOf("\0");
            if (index > 0)
            {
                str = str.Substring(0, index);
            }
            return str;
        }

        /// <summary>
        /// Fields are joined in a different order from the byte layout: name, month, year, date,
        /// number, type, address.
        /// </summary>
        public static String toString(SerialNumber sn){
            String strSn = "";
            strSn=processFF(Encoding.ASCII.GetString(sn.MachineName));
            strSn+=processFF(Encoding.ASCII.GetString(sn.Month));
            strSn += processFF(Encoding.ASCII.GetString(sn.Year));
            strSn += processFF(Encoding.ASCII.GetString(sn.Date));
            strSn += processFF(Encoding.ASCII.GetString(sn.Number));
            strSn += processFF(Encoding.ASCII.GetString(sn.MachineType));
            strSn += processFF(Encoding.ASCII.GetString(sn.Address));
            return strSn;
        }

        /// <summary>
        /// Expects at least 12 ASCII characters in the order produced by toString: 1 name, 1 month,
        /// 2 year, 2 date, 3 number, 2 type, 1 address; shorter text throws. Bytes not written keep
        /// their previous values.
        /// </summary>
        public static void toSerialNumber(SerialNumber dst, String strSn){
            if(strSn.Length <= 0){
                return ;
            }

            byte[] data = Encoding.ASCII.GetBytes(strSn);
            int curIdx = 0;
            dst.MachineName[0] = data[curIdx];
            curIdx += 1;
            dst.Month[0] = data[curIdx];
            curIdx += 1;
            Buffer.BlockCopy(data, curIdx, dst.Year, 0, 2);
            curIdx += 2;
            Buffer.BlockCopy(data, curIdx, dst.Date, 0, 2);
            curIdx += 2;

            Buffer.BlockCopy(data, curIdx, dst.Number, 0, 3);
            curIdx += 3;
            Buffer.BlockCopy(data, curIdx, dst.MachineType, 0, 2);
            curIdx += 2;
            dst.Address[0] = data[curIdx];
            curIdx += 1;

        }

        /// <summary>
        /// Copies field contents into the existing arrays of dst, so both objects must have been
        /// built by the constructor; a null on either side does nothing.
        /// </summary>
        public static void deepCopy(SerialNumber dst, SerialNumber src){
            if(dst == null || src == null){
                return ;
            }

            Buffer.BlockCopy(src.MachineName, 0, dst.MachineName, 0, 5);
            Buffer.BlockCopy(src.MachineType, 0, dst.MachineType, 0, 4);
            Buffer.BlockCopy(src.Month, 0, dst.Month, 0, 3);
            Buffer.BlockCopy(src.Year, 0, dst.Year, 0, 3);
            Buffer.BlockCopy(src.Date, 0, dst.Date, 0, 3);
            Buffer.BlockCopy(src.Number, 0, dst.Number, 0, 4);
            Buffer.BlockCopy(src.Address, 0, dst.Address, 0, 2);
            Buffer.BlockCopy(src.ucReserved, 0, dst.ucReserved, 0, 100);
            dst.ulCrc32 = src.ulCrc32;
        }
    }
}
