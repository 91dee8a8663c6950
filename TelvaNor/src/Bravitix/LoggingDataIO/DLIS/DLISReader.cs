using System.Collections.Generic;
using System.IO;

namespace Bravitix.LoggingDataIO.DLIS
{
    /// <summary>
    /// NumOfSeg is a separate field. This class does not keep it in step with the counts of the two
    /// lists.
    /// </summary>
    public class LRSLocation
    {
        public int NumOfSeg;
        public List<int> SegOffsetPos;
        public List<int> SegLength;
        /// <summary>
        /// Both lists start empty, so they are never null after construction and can be appended to
        /// at once.
        /// </summary>
        public LRSLocation()
        {
            SegOffsetPos = new List<int>();
            SegLength = new List<int>();
        }
    }

    public class SUL
    {
        public char[] SequenceNumber;
        public char[] DLISVersion;
        public char[] StorageStructure;
        public char[] MaxRecordLengthASC;
        public char[] SetID;
        public int MaxRecordLength;
        /// <summary>
        /// The five text fields together hold 4+5+6+5+60 = 80 characters. MaxRecordLength is a
        /// separate integer and is not filled from MaxRecordLengthASC here.
        /// </summary>
        public SUL()
        {
            SequenceNumber = new char[4];
            DLISVersion = new char[5];
            StorageStructure = new char[6];
            MaxRecordLengthASC = new char[5];
            SetID = new char[60];
        }
    }

    public class FILEHEADER
    {
        public char[] SEQUENCE_NUMBER;
        public char[] ID;
        /// <summary>
        /// The two fields together hold 10+65 = 75 characters.
        /// </summary>
        public FILEHEADER()
        {
            SEQUENCE_NUMBER = new char[10];
            ID = new char[65];
        }
    }

    // Logical File ORIGIN: for identifying a particular physical
    // tape and logical files subset
    public class ORIGIN
    {
        public string FILF_ID;
        public string FILE_SET_NAME;
        public int FILE_SET_NUMBER;
        public int FILE_NUMBER;
        public string FILE_TYPE;
        public string PRODUCT; 	// logging tool
        public string VERSION;
        public string[] PROGRAMS;
        public long CREATION_TIME;
        public int ORDER_NUMBER;
        public int DESCENT_NUMBER;
        public int RUN_NUMBER;
        public string WELL_ID;
        public string WELL_NAME;
        public string FIELD_NAME;
        public int PRODUCER_CODE;
        public string PRODUCER_NAME;
        public string COMPANY;
        public string NAME_SPACE_NAME;
        public int NAME_SPACE_VERSION;

        /// <summary>
        /// Every field is left at its default: null for strings and arrays, 0 for numbers.
        /// </summary>
        public ORIGIN()
        {
        }
    }

    // Channel
    // contains properties of a channel
    public class Channel
    {
        public string Name; // name of this channel
        public string LongName; // long name of this channel
        public string Properties; // primary and recording properties
        public int RepCode;		// representation code for the channel
        public string Units; 	// units in which the channel is measured
        public int Dimension; 	// number of elements the channel has
        public string Axis; 		// name of the axis from which this channel is measured
        public int[] Element;  // array to store the elements
        public string Source;		// contains equipment number, serial number and other stuff
        public Channel()
        {
            // There is room for four element entries only. Writing a fifth throws
            // IndexOutOfRangeException.
            Element = new int[4];
        }
    }

    // Frame:
    // each frame contains a number of channels
    public class Frame
    {
        public string Name; 	// name of the frame
        public string Desc; 		// description of this frame
        public string[] Channels;	// contains names of each channel in this frame
        public string IndexType; 	// frame type
        public string Direction;	// increasing or decreasing
        public double Spacing; 	// depth spacing at which the channel values are recorded
        public double IndexMin;	// minimum depth
        public double IndexMax; 	// maximum depth
        public int Encrypted;		// 0 not encrypted
        public string IndexUnit; // meters or feets
        public int NumOfChannels;	// number of channels in a frame
        public int[] ChannelNo;
        public int[] IsChannel;
        public Frame()
        {
            // A frame has room for at most 3000 channels. Using a slot beyond index 2999 throws
            // IndexOutOfRangeException, and NumOfChannels tells how many slots are in use.
            Channels = new string[3000];
            // This array is the same size as Channels, so one index reaches matching slots in all
            // three arrays.
            ChannelNo = new int[3000];
            IsChannel = new int[3000];
        }
    }

    // Parameter:
    public class Parameter
    {
        public string Name;
        public string LongName;
        public int NumOfDimEle;
        public string Axis;
        public string Zones;
        public string Values;
        public string Unit;
        public int Code;
        public string SetName;
        public Parameter()
        {
        }
    }


    public class DlisDecodeChannel
    {
        public string Name; // name of this channel
        public double Spacing;  // contains the depth spacing between to measurement
        public double IndexMin; // minimum depth
        public double IndexMax; // maximum depth
        public int NumLev;       // number of macroscopic level
        public int RepCode;      // representation code for the channel
        public string Units;     // units in which the channel is measured
        public int Dimension;    // number of elements the channel has
        public string Axis;      // name of the axis from which this channel is measured
        public int[] Element;  // array to store the elements
        public string FrameName; // frame name to which it belongs
        public int FrameNo; // frame number to which it belongs
        public int Samples;      // number of readings
        public int OffsetOfFrameData; // offset of this channel data in the frame
        public string IndexUnit; // index unit
        public DlisDecodeChannel()
        {
            // Like Channel.Element, this has room for four entries only.
            Element = new int[4];
        }
    } // end of DlisDecodeChannel


    public class DlisDecodePar
    {
        public string Name;     // name of this parameters
        public string Values;   // values
        public string Unit;     // value units
        /// <summary>
        /// All three fields start as empty strings rather than null, so they can be compared or
        /// joined without a null check.
        /// </summary>
        public DlisDecodePar()
        {
            Name = "";
            Values = "";
            Unit = "";
        }
    } // end of DLISDecodePar
} // end of namespace Bravitix.LoggingDataIO.DLIS
