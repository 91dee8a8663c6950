using System.Collections.Generic;
using Bravitix.LoggingDataIO.LDF;

namespace LdfHead
{
    internal class Channels
    {
        public char[] CHANUNIQ; // "PHYSICAL RECORD\NNN\xFF"

        /// Ldf 编辑段
        public string CHANNAME; //记录XML格式编辑段
        public string CHANNOTE; //记录工具串参数段
        public string CHANTYPE; //记录测井参数段
        public string CHANDETE; //记录环境参数段
        public string CHANDATA; //记录处理参数段

        /// 测井数据参数段
        public int CHANDANO; // 内存中读入数据头一个深度测点码数
        public int CHANELEN; // 内存中读入数据头一个深度值
        public int CHANELNM; // 内存中读入数据尾一个深度值

        public int ChannelCount; // 当前记录名存储的通道数
        public int MaxIndex; // 当前记录名file->curr_log_pass.max_index
        public int PointCount; // 记录的数据点数
        public int TotalBytes; // 记录内存中数据块全部字节量
        public int BlockCount; // 记录的数据块数

        public int BlockStart; // 记录的数据块内存中开始位置
        public int DepthStartPoint; // 记录的数据点对应的深度开始点

        /// Ldf ChInfo：不同通道信息
        public List<LdfChannel> ChannelsInfo; // 存储ldf测量通道数据

        public Channels()
        {
            // CHANUNIQ starts as 16 zero chars and Channels as an empty list, so both are
            // non-null for every new head. Other fields stay zero or null.
            CHANUNIQ = new char[16];
            this.ChannelsInfo = new List<LdfChannel>();
        }
    }
}
