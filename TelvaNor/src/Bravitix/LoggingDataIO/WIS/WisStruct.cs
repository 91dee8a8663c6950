/*
 * Declares plain data holders for the WIS header, its object table entries, channel descriptions
 * and their dimensions, plus a curve type and three empty enum hosts. There is no behaviour here:
 * readers elsewhere fill these fields. The byte sizes in the comments give the on-disk layout that
 * the fields mirror.
 */
using System;

namespace Bravitix.LoggingDataIO.WIS
{
    /// <summary>
    /// WIS文件头(66字节)
    /// </summary>
    public class WisHeader
    {
        /// <summary>
        /// The fixed fields before Reserve take 10 + 4×2 + 4×4 = 34 of the header's 66 bytes.
        /// </summary>
        public char[] Version;      //版本信息,10个字符
        public Int16 MachineType;   //字节顺序
        public Int16 MaxObjectNum;  //entry表中最大对象数
        public Int16 ObjectNum;     //已创建的对象数
        public Int16 BlockLen;      //每块的长度
        public Int32 EntryOffset;   //entry表的偏移量
        public Int32 DataOffset;    //数据区偏移量
        public Int32 FileSize;      //文件大小
        public Int32 TimeCreate;    //文件创建时间
        public char[] Reserve;      //保留
    }

    /// <summary>
    /// 对象表中的一项(72字节)
    /// </summary>
    public class WisDataObject
    {
        /// <summary>
        /// Name through ReviseTime take 16 + 4 + 2 + 2 + 4×4 = 40 of the entry's 72 bytes.
        /// </summary>
        public char[] Name;         //对象名,16字节
        public byte[] NameBytes;
        public string NameStr;
        public Int32 Status;        //0正常,1删除
        public Int16 Attr;          //1曲线,2配置,3流
        public Int16 SubAttr;
        public Int32 Offset;        //对象偏移量
        public Int32 BlockNum;      //对象所占块数
        public Int32 CreateTime;
        public Int32 ReviseTime;
        public char[] Reserve;
    }

    /// <summary>
    /// 通道信息
    /// </summary>
    public class WisDataCurve
    {
        public char[] Unit;         //8字节
        public char[] AliasName;    //16字节
        public char[] AliasUnit;    //16字节
        public Int16 RepCode;
        public Int16 CodeLen;
        public float ValueMin;
        public float ValueMax;
        public Int16 Reserve;
        public Int16 NumOfDim;
        /// <summary>
        /// Has six slots, each null until a dimension object is assigned.
        /// </summary>
        public WisDataCurveDimention[] DimInfo = new WisDataCurveDimention[6];
        public string Name;
        public int IsChannel;
        public int Numlev;
        public int Sample;
    }

    /// <summary>
    /// 通道的维信息(56字节)
    /// </summary>
    public class WisDataCurveDimention
    {
        /// <summary>
        /// The fields sum to the stated 56 bytes: 8 + 8 + 16 + 4 + 4 + 3×4 + 2×2.
        /// </summary>
        public char[] Name;         //8字节
        public char[] Unit;         //8字节
        public char[] AliasName;    //16字节
        public float StartVal;
        public float Delta;
        public Int32 Samples;
        public Int32 MaxSamples;
        public Int32 Size;
        public Int16 RepCode;
        public Int16 Reserved;
    }

    /// <summary>
    /// WIS曲线对象
    /// </summary>
    public class WisCurve : BaseCurve
    {
    }

    /// <summary>
    /// These three classes only host enums that have no named members.
    /// </summary>
    public class CurveConfigTypes
    {
        public enum LineStyle { }
    }

    public class ConfigColorTypes
    {
        public enum ColorMode { }
    }

    public class TrackConfigTypes
    {
        public enum TrackStyle { }
    }
}
