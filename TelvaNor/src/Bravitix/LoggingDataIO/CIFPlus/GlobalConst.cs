/*
 * Holds the shared constants for CIF+ files: the file mark and version numbers, the 4096-byte
 * block size, and the codes for opening read-only or read-write. It also holds byte keyword codes
 * 100 to 104 kept for the older body format, the negative buffer-mode values for automatic or no
 * buffering, and default table and column names. All fields are public static and not readonly, so
 * any code can reassign them for the whole process.
 */
using System;
using System.Windows.Forms;

namespace Bravitix.LoggingDataIO.CIFPlus
{
    public class GlobalConst
    {
        //CIF+文件标识
        public static string CIFPLUS_FILE_MARK = "CIF+文件";
        //CIF+文件主版本
        public static Int16 CIFPLUS_MAIN_VERSION = 1;
        //CIF+文件子版本
        public static Int16 CIFPLUS_SUB_VERSION = 0;
        //CIF+文件块大小
        public static int BLOCK_SIZE = 4096;
        //CIF+文件打开操作(三对应的值)
        public static int CIFPLUS_OPEN_READ = 0;
        /// <summary>
        /// The read-write open code; together with CIFPLUS_OPEN_READ (0) it gives the two open
        /// modes.
        /// </summary>
        public static int CIFPLUS_OPEN_RW = 1;

        //下列定义的属性值为原CIF++体文件格式中关键字的定义，用于兼容原格式的部分属性
        //CIF起始关键字存储的对象为:CIF名称,用于标识CIF的体名
        public static Byte CIFPLUS_CIF = 100;
        //CIF结束关键字保存的对象说明
        public static Byte CIFPLUS_NULL = 101;
        //类别信息装载的说明对象
        public static Byte CIFPLUS_CATEGORY_INFO = 102;
        //井信息装载的说明对象
        public static Byte CIFPLUS_WELL_INFO = 103;
        //数据集信息装载的说明对象
        public static Byte CIFPLUS_DATA_SET_INFO = 104;

        //CIFPLUSCOMMENT类
        //存储CIF名称的变量名
        public static string CIFPLUS_CIF_NAME = "CIF_NAME:";

        //测井数据缓冲型态
        //设置测井数据文件打开的缓冲大小为自动调整值
        public static int CIF_DATA_AUTO_BUFFER = -1;
        //设置测井数据文件打开时不需要缓冲处理，所有读取操作均直接作用于文件
        public static int CIF_DATA_NO_BUFFER = -2;

        //RCF 表1 井参数默认的体名
        public static string WELL_TABLE_CATEGORY_NAME = "RCF_WL";
        //RCF 表1 井参数 数据集中记录LOGGING名称的列名(数据内容为何非NULL)
        public static string WELL_TABLE_LOGGING_NAME = "LOGGING";
        //COMMENTS 数据集中记录类别信息的列名
        public static string CATEGORY_TABLE_LOGGING_NAME = "LOGGING";
        //COMMENTS 数据集中记录数据集信息的列名
        public static string DATA_SET_TABLE_LOGGING_NAME = "LOGGING";

        //在使用字典读取测井存储文件的类别和数据集信息时,LOGGING名称为NULL时将返置用的字符串
        public static string NULL_TEMPLATE_NAME = "NULL";
    }
}
