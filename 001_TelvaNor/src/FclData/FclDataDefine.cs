namespace FclData
{
	//!  defined the FCL data define struct. 
	internal class FclDataDefine
	{
        /// <summary>
        /// Fields are plain values with no constructor, so strings start null. The byte widths in
        /// the comments are not enforced here.
        /// </summary>
        public string Name; // 10字节名称
        public short ShortValue;
        public int IntValue1;
        public int IntValue2;
        public int IntValue3;
        public int IntValue4;
        public string Comment; // 80字节注释
        public float FloatValue1; // VAX型浮点数4字节
        public float FloatValue2; // VAX型浮点数4字节

        public string UserDefName;
        public float FloatValue3; // VAX型浮点数4字节,

        public int IntValue5;
        public int IntValue6;
        public float FloatValue4;
        public float FloatValue5;
        public int IntValue7;
        public int IntValue8;
        public int IntValue9;
    }
}
