using System;


namespace F210_
{
   /// <summary>
   /// Each constructor sets only some properties. The rest keep their defaults: null for the array
   /// and callback, zero for the integers.
   /// </summary>
   class ReadDataEventArgs : EventArgs
    {
   
        public byte[] ReadData { get; set; }

        public Int32 DataLength{ get; set; }

        public Int32 DataLocation {get;set;}
        public Action<byte[], bool> CallBack{get;set;}


        public ReadDataEventArgs(byte[] _ReadDate, Action<byte[],bool> _CallBack)
        {
            ReadData = _ReadDate;
            CallBack = _CallBack;
        }

        public ReadDataEventArgs(Action<byte[], bool> _CallBack)
        {
            CallBack = _CallBack;
        }

        public ReadDataEventArgs(byte[] _ReadData)
        {
            ReadData = _ReadData;
        }
        /// <summary>
        /// This form carries only a position. ReadData and CallBack stay null here.
        /// </summary>
        public ReadDataEventArgs(Int32 dataLocation)
        {
            DataLocation = dataLocation;
        }
       
    }
}
