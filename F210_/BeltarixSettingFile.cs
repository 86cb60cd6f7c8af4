using System;
using System.IO;

namespace F210_
{
	public class BeltarixSettingFile
	{
		public ExportFileHeader fileHeader ;
		public BusinessSettings business ;
		private byte[] otherSettings ;
        public BeltarixSettingFile()
        {
            fileHeader = new ExportFileHeader();
            business = new BusinessSettings();
            otherSettings = null;
        }
		public  bool writeFile(string filename)
		{
			bool writeResult = false;
			int length = ExportFileHeader.getSize() + BusinessSettings.getSize() ;
			
			if(otherSettings!=null)
			{
				length+=otherSettings.Length;
			}
			
			byte[] bytes = new byte[length];
			
			int dsrt=0;
			
			Buffer.BlockCopy(ExportFileHeader.getBytes(fileHeader),0,bytes,dsrt,ExportFileHeader.getSize());
			dsrt+=ExportFileHeader.getSize();
			
			Buffer.BlockCopy(BusinessSettings.getBytes(business),0,bytes,dsrt,BusinessSettings.getSize());
			dsrt+=BusinessSettings.getSize();
			if(otherSettings !=null && otherSettings.Length > 0) {
				Buffer.BlockCopy(otherSettings,0,bytes,dsrt,otherSettings.Length);
				dsrt+=otherSettings.Length;
			}
			
			// The checksum is taken once the whole buffer is built, with the length and offset
			// chosen so that the first four bytes are left out. Those four bytes then receive it,
			// so the header's first four bytes are always overwritten.
			uint crc32 = EncryptUtils.CalcPartCheckSum(bytes,bytes.Length-4,4);
			
			Buffer.BlockCopy(BitConverter.GetBytes(crc32),0,bytes,0,4);
			try {
				FileStream fs = new FileStream(
					filename,FileMode.Create, FileAccess.Write);
				
				fs.Write(bytes,0,dsrt);
				fs.Flush();
				fs.Close();
				writeResult = true;

			} catch (Exception e) {
				BeltarixLogUtils.WriteLogs("BeltarixSettingFile write file fail,cause by"+e.Message);
			}
			
			return writeResult ;
		}
		
		public  bool readFile(string filename)
		{
			bool readResult = false;
			int offset =0;
			
			//read bytes
			try {
				FileStream fs = new FileStream(
					filename,FileMode.Open, FileAccess.Read
				);
				
				int fileSize = (int)fs.Length;
				
				byte[] allBytes = new Byte[fileSize];
				
				int hasRead = fs.Read(allBytes,0,fileSize) ;
				
				fs.Close();
				
				// A short read fails the load before any parsing, so no field is partly filled
				// from a truncated buffer.
				if(hasRead != fileSize) {
					BeltarixLogUtils.WriteLogs("hasRead != fileSize");
					return readResult ;
				}
				//file header=======================
				int length = ExportFileHeader.parseFileHeader(fileHeader,allBytes,0);
				
				// A negative length means the header was rejected; parsing stops there.
				if(length<0) {
					BeltarixLogUtils.WriteLogs("parseFileHeader file is not valid");
					return readResult ;
				}
				offset += length;
				
				length = BusinessSettings.parseBusiness(business,allBytes,offset);
				
				offset += length ;
				
				// Any bytes after the business block are kept as extra settings and written back
				// unchanged on the next save. If there are none, the previous otherSettings value
				// is left as it was.
				int otherSetSize = fileSize - offset;
				if(otherSetSize>0) {
					otherSettings = new byte[otherSetSize];
					Buffer.BlockCopy(allBytes,offset,otherSettings,0,otherSetSize);
				}
				readResult = true;
				
			} catch (Exception e) {
				BeltarixLogUtils.WriteLogs("BeltarixSettingFile read file fail,cause by"+e.Message);
			}
			
			return readResult ;
		}
	}
}
