using System;
using Bravitix.LoggingDataIO._DataAL;

namespace Bravitix.LoggingDataIO.LDF
{
    /// <summary>
    /// Ldf file channel and parameter class
    /// </summary>
    public class LdfChannel
    {
        /// <summary>
        /// Plain field holder. Only IsSelect gets a value in the constructor, so strings stay null
        /// and numbers zero until filled.
        /// </summary>
        public string Name; //记录Channel名
        public string AliasName; //记录Channel别名
        public string Description;  //记录Channel描述
        public string Unit;  //记录Channel单位

        public int IB1;
        public int IB2;

        public float ScaleLeft; //log program scale left
        public float ScaleRight; //log program scale right
        public float ScaleType;  //log program scale type

        public int RepCode; //data code save flag
        public int CodeLen; //data code save length
        public short Reserve; //data code save reserve bytes

        public int Numlev; //eatch data unit point numbers, is one record block length

        public int Array; //record the data value number of the channel
        public int Sample; //sample interval of depth direction in bytes.standard=4

        public int ChannelAddr; //record egach channel address in byte; if less than 0, channel ther is invalid type, not use

        public float IndexStart; //start depth
        public float IndexStop; //stop depth
        public float IndexSpace; //spacing of depth in meter
        public string IndexUnit; //unit of depth



        public int IndexCount; //it is the number of IndexNOStart, IndexStop,IndexNOStep = Numlev
        public int IndexNoStart; //init nostart
        public int IndexNoStop; //init nostop
        public int IndexNoStep; //init nostep
        public int IsSelect;	//selected flag, 1 selected

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LdfChannel()
        {
            // New channels start selected; IsSelect uses 1 for selected.
            IsSelect = 1;
        }
    }    
}
