/*
 * Reads a DLIS logging file. DlisWorkInit opens it, finds the label and any tape marks, splits
 * visible records into segments, joins the segments into logical records and groups those into
 * logical files. For the logical file chosen by NoLogicalFileNow, DlisWellSiteInfScan parses the
 * explicit ORIGIN, CHANNEL, FRAME and PARAMETER sets into the public arrays and links each frame's
 * channel names to channel slots. After channels are flagged by name, DlisDataDecodeInit works out
 * index range, spacing and byte offsets, and GetDlisFrameChannelDataValue pulls one channel's
 * samples from every frame record. Every step shares one set of scratch buffers and cursor fields,
 * so one call must finish before the next starts.
 */
namespace Bravitix.LoggingDataIO.DLIS
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;

    /// <summary>
    /// One instance handles one file: DlisWorkInit appends to the segment, record and logical-file
    /// tables and does not reset them.
    /// </summary>
    public class DlisIO
    {
        /// <summary>
        /// Shared by every read. Each reader wraps it in a new BinaryReader and sets the position
        /// itself, so no method depends on where the previous one left it.
        /// </summary>
        private FileStream fileStream;
        /// <summary>
        /// Layout flags, each 0 or 1, set by DetectFileLayout: hasTapeMarks tells whether 12-byte
        /// tape marks surround the data, hasSulLabel whether an 80-byte label comes first, and
        /// isSul is the value DetectFileLayout returns.
        /// </summary>
        private int hasTapeMarks;
        private int isSul;
        /// <summary>
        /// ScanVisibleRecords multiplies tapeMarkLength by hasTapeMarks, so the length has no
        /// effect when hasTapeMarks is 0; sulOffset is where the label or first mark begins.
        /// </summary>
        private int tapeMarkLength;
        private int sulOffset;
        private int hasSulLabel;
        /// <summary>
        /// Scratch length for the next read, and the total length of the visible record being
        /// scanned, header included.
        /// </summary>
        private int readLength;
        private int visibleRecordLength;
        /// <summary>
        /// Bytes between the end of the current tape mark and the next mark, worked out from the
        /// mark's third integer.
        /// </summary>
        private int tapeMarkGap;
        /// <summary>
        /// Parallel tables with one entry per segment in file order: header position, length
        /// including the 4-byte header, attribute byte and type byte. segmentCount equals their
        /// length.
        /// </summary>
        private int segmentCount;
        private List<int> segmentPositions;
        private List<int> segmentLengths;
        private List<int> segmentAttributes;
        private List<int> segmentTypes;
        /// <summary>
        /// Attribute byte split most significant bit first: [0] explicit formatting, [1] has
        /// predecessor, [2] has successor, [4] encryption packet, [5] checksum, [6] trailing
        /// length, [7] padding.
        /// </summary>
        private int[] segmentAttributeBits;
        /// <summary>
        /// Parallel tables with one entry per logical record: first segment index, segment count,
        /// explicit flag, type, and the 1-based frame number that BuildDecodeChannels sets for
        /// frame data records (0 until then).
        /// </summary>
        private int logicalRecordCount;
        private List<int> recordFirstSegment;
        private List<int> recordSegmentCounts;
        private List<int> recordIsExplicit;
        private List<int> recordTypes;
        private List<int> recordFrameNo;
        /// <summary>
        /// The caller sets NoLogicalFileNow (1-based) between DlisWorkInit and DlisWellSiteInfScan;
        /// NumOfLogicalFile counts the files found.
        /// </summary>
        public int NumOfLogicalFile;
        public int NoLogicalFileNow;
        /// <summary>
        /// Per logical file: first record (its header), last record, and first implicit record.
        /// Each array holds 20 files.
        /// </summary>
        private int[] logicalFileStart;
        private int[] logicalFileEnd;
        private int[] logicalFileDataStart;
        /// <summary>
        /// One entry per explicit record passed to ReadSetHeader: logical record index, set type,
        /// set name, and a 0/1 selection flag set by SelectSets.
        /// </summary>
        private int setCount;
        private List<int> setRecordIndexes;
        private List<string> setTypes;
        private List<string> setNames;
        private List<int> setSelected;
        private int filePosition;
        private byte[] readBuffer;
        /// <summary>
        /// Body of the current logical record, joined from its segments by LoadLogicalRecord. Every
        /// parser offset indexes into it, and recordLength gives how many bytes are valid.
        /// </summary>
        private byte[] recordBuffer;
        private int recordLength;
        /// <summary>
        /// Bits of the last component descriptor, most significant first. descriptorRole is built
        /// from the top three bits, and bits 3 to 7 are the presence flags the component readers
        /// test.
        /// </summary>
        private int[] descriptorBits;
        private int descriptorRole;
        /// <summary>
        /// Type and name of the last set component read.
        /// </summary>
        private string setType;
        private string setName;
        /// <summary>
        /// Template of the current set, indexed by template position: one label, count,
        /// representation code and units per attribute. templateCount gives how many slots are
        /// filled, at most 50.
        /// </summary>
        private int templateCount;
        private string[] templateLabels;
        private int[] templateCounts;
        private int[] templateRepCodes;
        private string[] templateUnits;
        /// <summary>
        /// Output of DecodeValues: values holds numbers, valueStrings their text or the decoded
        /// string, and valueParts how many numbers one value spans. Multi-part codes write from
        /// slot 2i or 3i.
        /// </summary>
        private int[] valueParts;
        private byte[] rawBuffer;
        private string[] valueStrings;
        private double[] values;
        /// <summary>
        /// The current object, and the attribute being read. The attribute fields are seeded from
        /// the template, then replaced by whatever the object's own component carries.
        /// </summary>
        private string objectName;
        private int objectCount;
        private string attributeLabel;
        private int attributeCount;
        private int attributeRepCode;
        private string attributeUnits;
        /// <summary>
        /// Text built from ORIGIN sets: one line per set name and object name, then each label
        /// padded to 30 columns followed by its values.
        /// </summary>
        public string OriginInfShow;
        /// <summary>
        /// Results: objects of the CHANNEL, FRAME and PARAMETER sets, then the channels and
        /// parameters chosen for decoding. Each count gives the number of filled slots.
        /// </summary>
        public int NumOfChannel;
        public Channel[] channelList;
        public int NumOfFrame;
        public Frame[] frameList;
        public int NumOfParameter;
        public Parameter[] parameterList;
        public int NumOfDlisDecodeChannel;
        public DlisDecodeChannel[] decodeChannelList;
        public int NumOfDlisDecodePar;
        public DlisDecodePar[] decodeParaList;
        /// <summary>
        /// Fixed-width text of the chosen parameters, 256 characters per parameter, built by
        /// SetDlisDecodeParaByName.
        /// </summary>
        public string CMRParaStr;

        /// <summary>
        /// Parses the metadata of logical file NoLogicalFileNow in two passes. The first pass
        /// records every explicit record's set header; the second parses only the sets of chosen
        /// types. Counters are reset first, so the scan can be repeated for another file. Frames
        /// are linked to channel slots only at the end, because CHANNEL and FRAME sets may come in
        /// either order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void DlisWellSiteInfScan()
        {
            this.setCount = 0;
            this.setRecordIndexes.Clear();
            this.setTypes.Clear();
            this.setNames.Clear();
            this.setSelected.Clear();
            this.OriginInfShow = "";
            this.NumOfChannel = 0;
            this.NumOfFrame = 0;
            this.NumOfParameter = 0;
            this.NumOfDlisDecodeChannel = 0;
            this.NumOfDlisDecodePar = 0;
            // Runs from the file's header record to its last record, so explicit records that lie
            // among the frame data are included too.
            for (int i = this.logicalFileStart[this.NoLogicalFileNow - 1]; i <= this.logicalFileEnd[this.NoLogicalFileNow - 1]; i++)
            {
                if (this.recordIsExplicit[i] == 1)
                {
                    this.ReadSetHeader(i);
                }
            }
            // Mode 2 selects ORIGIN, CHANNEL, FRAME and PARAMETER sets.
            this.SelectSets(2);
            for (int j = 0; j < this.setCount; j++)
            {
                if (this.setSelected[j] != 0)
                {
                    // setRecordIndexes holds logical record numbers; ReadSet maps each one to its
                    // first segment.
                    this.ReadSet(this.setRecordIndexes[j]);
                }
            }
            this.LinkFrameChannels();
        }

        /// <summary>
        /// Must follow DlisWellSiteInfScan and the channel selection, because only flagged frame
        /// channels get decode entries. It also fills recordFrameNo, which
        /// GetDlisFrameChannelDataValue needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void DlisDataDecodeInit()
        {
            this.BuildDecodeChannels();
        }

        /// <summary>
        /// Opens the .dlis file
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenFile(string str2)
        {
            // An already open stream is kept, so opening a second path before DlisWorkOver has no
            // effect.
            if (this.fileStream != null)
            {
                return;
            }
            // Read-only; FileStream throws if the path does not exist.
            this.fileStream = new FileStream(str2, FileMode.Open, FileAccess.Read);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateFile(string filename)
        {
            // An open stream is kept as is, the same as in OpenFile.
            if (this.fileStream != null)
            {
                return;
            }
            // FileMode.Create truncates an existing file.
            this.fileStream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
        }

        /// <summary>
        /// close
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseFile()
        {
            // Doing nothing without a stream lets this be called twice; setting the field to null
            // lets OpenFile or CreateFile open again.
            if (this.fileStream == null)
            {
                return;
            }
            this.fileStream.Close();
            this.fileStream = null;
        }

        /// <summary>
        /// initial
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void DlisWorkInit(string filename)
        {
            // The order is required: the layout must be known before visible records are scanned,
            // segments before logical records, and records before logical files.
            this.OpenFile(filename);
            this.DetectFileLayout();
            this.ScanVisibleRecords();
            this.BuildLogicalRecords();
            this.FindLogicalFiles();
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateDLisInit(string filename)
        {
            this.CreateFile(filename);
        }

        /// <summary>
        /// over
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void DlisWorkOver()
        {
            // Releases the stream; the parsed tables stay in memory.
            this.CloseFile();
        }

        /// <summary>
        /// Near the end of the file ReadBytes returns fewer bytes, so readBuffer can be shorter
        /// than readLength.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadBlock()
        {
            BinaryReader reader = new BinaryReader(this.fileStream);
            reader.BaseStream.Position = this.filePosition;
            this.readBuffer = reader.ReadBytes(this.readLength);
        }
        /// <summary>
        /// Finds where the first visible record starts. It reads the first 8192 bytes as text,
        /// searches for two fixed markers, and derives the tape-mark length and label offset from
        /// their positions. DlisWorkInit ignores the returned isSul; ScanVisibleRecords uses the
        /// fields set here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private int DetectFileLayout()
        {
            this.readLength = 0x2000;
            this.readBuffer = new byte[this.readLength];
            this.filePosition = 0;
            this.ReadBlock();
            string text = "";
            // The positions found in the decoded text are used below as byte offsets into
            // readBuffer.
            text = Encoding.Default.GetString(this.readBuffer);
            int index = text.IndexOf("LOGICAL-RECORD", 0);
            this.hasSulLabel = 0;
            // A match at position 0 counts the same as no match.
            if (index > 0)
            {
                this.hasSulLabel = 1;
            }
            int num3 = text.IndexOf("LOGICAL-FILE.2", 0);
            if (this.hasSulLabel == 1)
            {
                // The second marker lies 80 label bytes plus two tape marks after the first.
                // Example: first at 21 and second at 125 give (125-21-80)/2 = 12, so tape marks
                // exist, and sulOffset = 21-9-12 = 0.
                this.tapeMarkLength = (num3 - index - 80) / 2;
                this.hasTapeMarks = 0;
                if (this.tapeMarkLength > 0)
                {
                    this.hasTapeMarks = 1;
                }
                this.sulOffset = (index - 9) - this.tapeMarkLength;
                // Reads the byte that follows the label and the tape mark before it; a value of 1
                // clears isSul.
                int num4 = this.readBuffer[((this.sulOffset + this.tapeMarkLength) + 80) + 0];
                this.isSul = 1;
                if (num4 == 1)
                {
                    this.isSul = 0;
                }
            }
            else
            {
                // Without the first marker, positions come from the second marker alone, taking
                // the point 10 bytes before it.
                this.sulOffset = 0;
                this.tapeMarkLength = num3 - 10;
                // Needs at least 12 bytes before that point. If the second marker is missing,
                // num3-10 is -11, this branch is skipped and hasTapeMarks keeps its earlier value.
                if ((num3 - 10) >= 12)
                {
                    int num5 = 0;
                    // If any of the 8 bytes at num3-10 is non-zero, the code treats the file as
                    // having no tape marks and starts there.
                    for (int i = 0; i < 8; i++)
                    {
                        int num7 = this.readBuffer[(num3 - 10) + i];
                        if (num7 != 0)
                        {
                            num5 = 1;
                        }
                    }
                    if (num5 == 1)
                    {
                        this.sulOffset = num3 - 10;
                        this.hasTapeMarks = 0;
                        this.tapeMarkLength = 0;
                    }
                    else
                    {
                        // All 8 bytes zero: a 12-byte tape mark is assumed; a non-zero byte at
                        // offset 8 or 9 clears isSul.
                        this.sulOffset = num3 - 10;
                        this.hasTapeMarks = 1;
                        this.tapeMarkLength = 12;
                        this.isSul = 1;
                        if ((this.readBuffer[((num3 - 10) + 8) + 0] > 0) || (this.readBuffer[((num3 - 10) + 9) + 0] > 0))
                        {
                            this.isSul = 0;
                        }
                    }
                }
            }
            return this.isSul;
        }

        /// <summary>
        /// Returns 0 without reading isSul or any other state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public int GetIsSUL()
        {
            return 0;
        }

        /// <summary>
        /// Walks the file from the first visible record and records each segment header into the
        /// segment tables. With tape marks it stops after two file marks in a row; without them, or
        /// on a truncated file, it stops when a read returns no bytes. Each segment position is the
        /// previous header position plus that segment's length, so one wrong length shifts every
        /// later entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanVisibleRecords()
        {
            int num5;
            int num6;
            int num7;
            int index = 0;
            int value = 0;
            // Skips the tape mark before the label, the 80-byte label if present, and, on the next
            // line, the tape mark after it. Example: offset 0, 12-byte marks and a label give
            // 0+12+80+12 = 104; with no marks and a label, 80.
            this.filePosition = (this.sulOffset + (this.tapeMarkLength * this.hasTapeMarks)) + (this.hasSulLabel * 80);
            this.filePosition += this.tapeMarkLength * this.hasTapeMarks;
            BinaryReader reader = new BinaryReader(this.fileStream);
            while (index < 2)
            {
                // A tape mark is three little-endian integers: a kind (1 counts toward the
                // two-in-a-row stop, 0 resets the count), then two positions, of which the third
                // gives the next mark.
                if (this.hasTapeMarks == 1)
                {
                    reader.BaseStream.Position = this.filePosition;
                    // A file may end right after its last file mark.
                    if (this.filePosition >= reader.BaseStream.Length)
                    {
                        return;
                    }
                    num5 = reader.ReadInt32();
                    num6 = reader.ReadInt32();
                    num7 = reader.ReadInt32();
                    this.tapeMarkGap = (num7 - this.filePosition) - this.tapeMarkLength;
                    if (num5 == 0)
                    {
                        index = 0;
                    }
                    if (num5 == 1)
                    {
                        index++;
                    }
                    this.filePosition += this.tapeMarkLength;
                    // A mark of kind 1 has no visible record after it, so the loop goes straight
                    // to the next mark.
                    if (num5 == 1)
                    {
                        continue;
                    }
                }
                value++;
                this.readLength = 4;
                reader.BaseStream.Position = this.filePosition;
                this.readBuffer = reader.ReadBytes(this.readLength);
                if (this.readBuffer.Length == 0)
                {
                    return;
                }
                // The first bytes of the visible record give its total length, used to step to the
                // next visible record.
                this.visibleRecordLength = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeSNorm(this.readBuffer, 0, out num7);
                this.readLength = 4;
                this.readBuffer = reader.ReadBytes(this.readLength);
                // The next 4 bytes are the first segment header: length including these 4 bytes,
                // attribute byte at [2] and type byte at [3]. item holds that header's file
                // position.
                int num10 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeSNorm(this.readBuffer, 0, out num7);
                int item = this.filePosition + 4;
                this.segmentCount++;
                this.segmentLengths.Add(num10);
                this.segmentPositions.Add(item);
                this.segmentAttributes.Add(this.readBuffer[2]);
                this.segmentTypes.Add(this.readBuffer[3]);
                // The other segments of this visible record follow back to back. Example: record
                // length 8192 with segments of 4000 and 4188: i = 4000 < 8188, so the second
                // header is read at +4000; i then becomes 8188 and the loop ends. The increment
                // uses the length just read.
                for (int i = num10; i < (this.visibleRecordLength - 4); i += num10)
                {
                    this.segmentCount++;
                    item += num10;
                    this.segmentPositions.Add(item);
                    this.readLength = 4;
                    reader.BaseStream.Position = item;
                    this.readBuffer = reader.ReadBytes(this.readLength);
                    num10 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeSNorm(this.readBuffer, 0, out num7);
                    this.segmentLengths.Add(num10);
                    this.segmentAttributes.Add(this.readBuffer[2]);
                    this.segmentTypes.Add(this.readBuffer[3]);
                }
                // Any tape mark after this record is handled at the top of the next pass.
                this.filePosition += this.visibleRecordLength;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitSegmentAttributes(int bt)
        {
            // Only the low 8 bits of bt are used. Example: 0xA0 (1010 0000) gives bits[0] = 1 and
            // bits[2] = 1, all others 0.
            int num = bt;
            for (int i = 0; i < 8; i++)
            {
                this.segmentAttributeBits[7 - i] = num % 2;
                num /= 2;
            }
        }

        /// <summary>
        /// Groups segments into logical records in one pass. A segment without a predecessor opens
        /// a record and supplies its explicit flag and type; a segment without a successor closes
        /// it and stores the segment count. Example: (no pred, succ), (pred, succ), (pred, no succ)
        /// make one record of 3 segments. Calling it again appends duplicates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildLogicalRecords()
        {
            int num2 = 0;
            for (int i = 0; i < this.segmentCount; i++)
            {
                this.SplitSegmentAttributes(this.segmentAttributes[i]);
                if (this.segmentAttributeBits[1] == 0)
                {
                    this.logicalRecordCount++;
                    this.recordFirstSegment.Add(i);
                    this.recordTypes.Add(this.segmentTypes[i]);
                    this.recordIsExplicit.Add(this.segmentAttributeBits[0]);
                    // Placeholder frame number; BuildDecodeChannels replaces it for frame data
                    // records.
                    this.recordFrameNo.Add(0);
                    num2++;
                }
                else
                {
                    num2++;
                }
                if (this.segmentAttributeBits[2] == 0)
                {
                    this.recordSegmentCounts.Add(num2);
                    num2 = 0;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void FindLogicalFiles()
        {
            int num2 = 0;
            for (int i = 0; i < this.logicalRecordCount; i++)
            {
                if (this.recordIsExplicit[i] == 1)
                {
                    if (this.recordTypes[i] == 0)
                    {
                        this.logicalFileStart[this.NumOfLogicalFile] = i;
                        num2 = 0;
                        if (this.NumOfLogicalFile > 0)
                        {
                            this.logicalFileEnd[this.NumOfLogicalFile - 1] = i - 1;
                        }
                    }

                }
                else
                {
                    if (num2 == 0)
                    {
                        this.logicalFileDataStart[this.NumOfLogicalFile] = i;
                        this.NumOfLogicalFile++;
                    }
                    num2 = 1;
                }
            }
            // The last file runs to the final record.
            this.logicalFileEnd[this.NumOfLogicalFile - 1] = this.logicalRecordCount - 1;
        }

        /// <summary>
        /// Records the type and name of one explicit record's set so SelectSets can choose it;
        /// parsing stops right after the set component. A record whose loaded length is 0, for
        /// example when its first segment is an encryption packet, adds no entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadSetHeader(int dlisRecord)
        {
            // LoadLogicalRecord takes a segment index, so the record number is mapped through
            // recordFirstSegment first.
            int index = recordFirstSegment[dlisRecord];
            int maxlength;
            LoadLogicalRecord(index, out maxlength);
            if (this.recordLength == 0)
            {
                return;
            }
            int num3 = 0;
            this.ReadDescriptor(num3);
            // Roles 5, 6 and 7 are set components. The component body starts one byte after its
            // descriptor, and ReadSetComponent returns the body's length.
            while ((this.descriptorRole == 5) || (this.descriptorRole == 6) || (this.descriptorRole == 7))
            {
                int num = ++num3;

                int num4 = this.ReadSetComponent(num);
                num3 = num + num4;
                this.ReadDescriptor(num3);
            }
            this.setCount++;
            this.setRecordIndexes.Add(dlisRecord);
            this.setTypes.Add(this.setType);
            this.setNames.Add(this.setName);
            this.setSelected.Add(0);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectSets(int i)
        {
            int index = 0;
            int num2 = 0;
            for (index = 0; index < this.setCount; index++)
            {
                this.setSelected[index] = num2;
            }
            if ((i == 0) || (i == 2))
            {
                for (int j = 0; j < this.setCount; j++)
                {
                    if (this.setTypes[j] == "ORIGIN")
                    {
                        this.setSelected[j] = 1;
                    }
                    if (this.setTypes[j] == "CHANNEL")
                    {
                        this.setSelected[j] = 1;
                    }
                    if (this.setTypes[j] == "FRAME")
                    {
                        this.setSelected[j] = 1;
                    }
                }
            }
            if ((i == 1) || (i == 2))
            {
                for (int k = 0; k < this.setCount; k++)
                {
                    if (this.setTypes[k] == "PARAMETER")
                    {
                        this.setSelected[k] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Parses one explicit record fully. It reads the set component, then the template (roles
        /// 0–2) listing the attributes its objects carry, then each object (role 3) with one
        /// attribute component per template entry, in template order. The set type decides whether
        /// results go to OriginInfShow or to the channel, frame or parameter arrays. Each loop
        /// tests a descriptor that was read ahead before consuming it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadSet(int j)
        {
            int index = recordFirstSegment[j];
            int segmentsRead;
            LoadLogicalRecord(index, out segmentsRead);
            int num3 = 0;
            ReadDescriptor(num3);
            while ((descriptorRole == 5) || (descriptorRole == 6) || (descriptorRole == 7))
            {
                int num = num3 + 1;

                int num4 = ReadSetComponent(num);
                num3 = num + num4;
                ReadDescriptor(num3);
            }
            if (this.setType == "ORIGIN")
            {
                this.OriginInfShow = this.OriginInfShow + "ORIGIN" + this.setName + "\r\n";
            }
            this.templateCount = 0;
            // Each template entry fills slot templateCount; the next descriptor is read before the
            // slot index moves on.
            while ((descriptorRole == 0) || (descriptorRole == 1) || (descriptorRole == 2))
            {
                int num = num3 + 1;

                int num5 = ReadTemplateAttribute(num);
                num3 = num + num5;
                ReadDescriptor(num3);

                // In FRAME sets, DIRECTION and INDEX-TYPE are set to code 19 whatever the template
                // says, so their object values go through the code 19 branch unless an object
                // carries its own code.
                if (setType == "FRAME")
                {
                    if (templateLabels[templateCount] == "DIRECTION")
                        templateRepCodes[templateCount] = 19;
                    else if (templateLabels[templateCount] == "INDEX-TYPE")
                        templateRepCodes[templateCount] = 19;
                }
                templateCount++;
            }
            // A set with a template but no objects ends here.
            if (num3 >= this.recordLength)
            {
                return;
            }
            this.objectCount = 0;
            // An object is a role 3 descriptor followed by the object name; nameLength gives the
            // bytes the name takes.
            while (this.descriptorRole == 3)
            {
                this.objectCount++;
                num3++;
                int nameLength;
                int originNumber;
                int copyNumber;
                this.objectName = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeObName(this.recordBuffer, num3, out nameLength, out originNumber, out copyNumber);

                if (this.setType == "ORIGIN")
                {
                    this.OriginInfShow = this.OriginInfShow + "(FILE-SET-NAME)" + this.objectName + "\r\n";
                }
                if (setType == "CHANNEL")
                {
                    this.NumOfChannel++;
                    channelList[this.NumOfChannel - 1] = new Channel();
                    channelList[this.NumOfChannel - 1].Name = this.objectName;
                }
                if (this.setType == "FRAME")
                {
                    // Frames are numbered by their position within this set, so each FRAME set
                    // fills slots from 0.
                    this.NumOfFrame = this.objectCount;
                    this.frameList[this.NumOfFrame - 1] = new Frame();
                    this.frameList[this.NumOfFrame - 1].Name = this.objectName;

                }

                if (this.setType == "PARAMETER")
                {
                    this.NumOfParameter++;
                    this.parameterList[this.NumOfParameter - 1] = new Parameter();
                    this.parameterList[this.NumOfParameter - 1].Name = this.objectName;
                    this.parameterList[this.NumOfParameter - 1].SetName = this.setName;

                }
                num3 += nameLength;
                if (num3 >= this.recordLength)
                {
                    return;
                }
                // Reads one attribute component per template entry. The template's count, code and
                // units act as defaults, and ReadObjectAttribute replaces them only where the
                // object's component carries its own.
                for (int k = 0; k < this.templateCount; k++)
                {
                    // Reads the descriptor for entry k; the byte is consumed and num3 moves to the
                    // component body.
                    this.ReadDescriptor(num3);
                    num3++;
                    this.attributeLabel = this.templateLabels[k];
                    this.attributeCount = this.templateCounts[k];
                    this.attributeRepCode = this.templateRepCodes[k];
                    this.attributeUnits = this.templateUnits[k];

                    int num6 = this.ReadObjectAttribute(num3, k);
                    num3 += num6;
                    // Read ahead: if this byte is a role 3 descriptor, the outer loop starts the
                    // next object.
                    this.ReadDescriptor(num3);
                    if (this.setType == "ORIGIN")
                    {
                        // When the label has at most 30 characters, n+30 is the new end of the
                        // string, so the value follows the padded label. A longer label puts the
                        // value inside it. Trim drops the trailing padding when the value is
                        // empty.
                        int n = this.OriginInfShow.Length;
                        this.OriginInfShow = this.OriginInfShow + this.attributeLabel.PadRight(30);
                        this.OriginInfShow = this.OriginInfShow.Insert(n + 30, valueStrings[0]).Trim() + "\r\n";
                        // Each further value gets its own line, indented by 30 spaces.
                        for (int m = 1; m < this.attributeCount; m++)
                        {
                            
                            n = this.OriginInfShow.Length;
                            this.OriginInfShow += new string(' ', 30);
                            this.OriginInfShow = this.OriginInfShow.Insert(n + 30, valueStrings[m]).Trim() + "\r\n";
                        }
                    }
                    if (this.setType == "CHANNEL")
                    {
                        // The object just created occupies the last filled slot.
                        this.SetChannelAttribute(this.NumOfChannel - 1, k);

                    }
                    if (this.setType == "FRAME")
                    {
                        this.SetFrameAttribute(this.NumOfFrame - 1, k);
                    }

                    if (this.setType == "PARAMETER")
                    {
                        this.SetParameterAttribute(this.NumOfParameter - 1, k);


                    }
                }
                if (num3 >= this.recordLength)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the bodies of one logical record's segments into recordBuffer from offset 0,
        /// starting at the given segment index and stopping after a segment without a successor.
        /// num3 returns the number of segments read. An encryption packet segment stops the copy
        /// before anything is added, leaving recordLength at what was copied so far.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadLogicalRecord(int dlisRecord, out int num3)
        {
            num3 = 0;
            int num = 0;
            BinaryReader reader = new BinaryReader(this.fileStream);
            int num4 = 4;
            int num5 = 0;
            int num6 = 0;
            int num7 = 0;
            int num8 = 0;
            int num9 = 0;
            this.recordLength = 0;
            do
            {
                num3 = num3 + 1;

                // dlisRecord is a segment index here and advances by one per segment.
                this.readLength = this.segmentLengths[dlisRecord];
                reader.BaseStream.Position = this.segmentPositions[dlisRecord];
                this.readBuffer = reader.ReadBytes(this.readLength);
                this.SplitSegmentAttributes(this.segmentAttributes[dlisRecord]);
                // Each segment has its own trailer: checksum, trailing length and padding.
                num6 = 0;
                num7 = 0;
                num8 = 0;
                if (this.segmentAttributeBits[4] == 1)
                {
                    break;
                }
                if (this.segmentAttributeBits[5] == 1)
                {
                    num6 = 2;
                }
                if (this.segmentAttributeBits[6] == 1)
                {
                    num7 = 2;
                }
                if (this.segmentAttributeBits[7] == 1)
                {
                    // The pad count is the last byte before the checksum and trailing length, and
                    // it counts itself.
                    num8 = this.readBuffer[(this.segmentLengths[dlisRecord] - num6) - num7 - 1];
                }

                // Example: a 100-byte segment with checksum, trailing length and a pad count of 3
                // gives 100-4-0-2-2-3 = 89 body bytes.
                num9 = (((this.segmentLengths[dlisRecord] - num4) - num5) - num6) - num7 - num8;
                if (num9 > 0)
                {
                    for (int i = 0; i < num9; i++)
                    {
                        this.recordBuffer[i + this.recordLength] = this.readBuffer[(num4 + num5) + i];

                    }
                }
                this.recordLength += num9;

                dlisRecord++;
                // No successor: this segment ends the logical record.
                if (this.segmentAttributeBits[2] == 0)
                {
                    num = 1;
                }


            }
            while (num == 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadDescriptor(int index)
        {
            int num = this.recordBuffer[index];
            for (int i = 0; i < 8; i++)
            {
                this.descriptorBits[7 - i] = num % 2;
                num /= 2;
            }
            this.descriptorRole = (((this.descriptorBits[0] * 4) + (this.descriptorBits[1] * 2)) + this.descriptorBits[2]) + 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private int ReadSetComponent(int index)
        {
            int num3;
            int num8;
            int num = 0;
            this.setType = "";
            this.setName = "";
            if (this.descriptorBits[3] == 1)
            {
                num3 = this.recordBuffer[index];

                num = 1 + num3;
                for (num8 = 0; num8 < num3; num8++)
                {
                    this.setType = this.setType + ((char)this.recordBuffer[(index + 1) + num8]).ToString();
                }
            }
            if (this.descriptorBits[4] == 1)
            {
                int num5 = this.recordBuffer[index + num];
                for (int i = 0; i < num5; i++)
                {
                    this.setName = this.setName + ((char)this.recordBuffer[((index + num) + 1) + i]).ToString();
                }
                num += 1 + num5;
            }
            return num;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private int ReadTemplateAttribute(int index)
        {
            int num = 0;
            if (this.descriptorBits[3] == 1)
            {
                int num2 = this.recordBuffer[index];
                this.templateLabels[this.templateCount] = "";
                for (int i = 0; i < num2; i++)
                {
                    this.templateLabels[this.templateCount] = this.templateLabels[this.templateCount] + ((char)this.recordBuffer[(index + 1) + i]).ToString();

                }
                num += 1 + num2;
            }
            if (this.descriptorBits[4] == 1)
            {
                int countLength;
                this.templateCounts[this.templateCount] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUVari(this.recordBuffer, index + num, out countLength);
                num += countLength;
            }
            else
            {
                // No count here: none is kept from the set read before (0 reads as one value).
                this.templateCounts[this.templateCount] = 0;
            }
            if (this.descriptorBits[5] == 1)
            {
                this.templateRepCodes[this.templateCount] = this.recordBuffer[index + num];
                num++;
            }
            else
            {
                // No code here: the default is IDENT (19), none is kept from the set read before.
                this.templateRepCodes[this.templateCount] = 19;
            }
            if (this.descriptorBits[6] == 1)
            {
                int num4 = this.recordBuffer[index + num];
                this.templateUnits[this.templateCount] = "";
                for (int j = 0; j < num4; j++)
                {
                    this.templateUnits[this.templateCount] = this.templateUnits[this.templateCount] + ((char)this.recordBuffer[((index + num) + 1) + j]).ToString();

                }
                num += 1 + num4;
            }
            else
            {
                // No units here: none are kept from the set read before.
                this.templateUnits[this.templateCount] = "";
            }
            // The default value is decoded only to step past it; it lands in the shared value
            // arrays, which later reads overwrite. Codes outside 1–27 are read as ASCII (20).
            if (this.descriptorBits[7] == 1)
            {
                int num6;
                int count = this.templateCounts[this.templateCount];
                if (count == 0)
                {
                    count = 1;
                }
                int representCode = this.templateRepCodes[this.templateCount];
                if ((representCode <= 0) || (representCode > 0x1b))
                {
                    representCode = 20;
                }
                this.DecodeValues(index + num, count, representCode, out num6);
                num += num6;
            }
            return num;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void DecodeValues(int index, int count, int representCode, out int num)
        {
            int index2 = index;
            int num2 = 0;
            num = 0;
            for (int i = 0; i < count; i++)
            {
                // The first decode starts at index; each later one starts past the previous value.
                index2 += num2;
                switch (representCode)
                {
                    case 1:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFShort(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 2:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFSingl(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 3:
                        {
                            float[] numArray = new float[2];
                            numArray = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFSing1(this.recordBuffer, index2, out num2);
                            this.valueParts[i] = 2;
                            this.values[2 * i] = numArray[0];
                            this.values[(2 * i) + 1] = numArray[1];
                            this.valueStrings[2 * i] = numArray[0].ToString();
                            this.valueStrings[(2 * i) + 1] = numArray[1].ToString();
                            break;
                        }
                    case 4:
                        {
                            float[] numArray2 = new float[3];
                            numArray2 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFSing2(this.recordBuffer, index2, out num2);
                            this.valueParts[i] = 3;
                            this.values[3 * i] = numArray2[0];
                            this.values[(3 * i) + 1] = numArray2[1];
                            this.values[(3 * i) + 2] = numArray2[2];
                            this.valueStrings[3 * i] = numArray2[0].ToString();
                            this.valueStrings[(3 * i) + 1] = numArray2[1].ToString();
                            this.valueStrings[(3 * i) + 2] = numArray2[2].ToString();
                            break;
                        }
                    case 5:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeISingl(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 6:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeVSingl(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 7:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFDoubl(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 8:
                        {
                            double[] numArray3 = new double[2];
                            numArray3 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFDoub1(this.recordBuffer, index2, out num2);
                            this.valueParts[i] = 2;
                            this.values[2 * i] = numArray3[0];
                            this.values[(2 * i) + 1] = numArray3[1];
                            this.valueStrings[2 * i] = numArray3[0].ToString();
                            this.valueStrings[(2 * i) + 1] = numArray3[1].ToString();
                            break;
                        }
                    case 9:
                        {
                            double[] numArray4 = new double[3];
                            numArray4 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeFDoub2(this.recordBuffer, index2, out num2);
                            this.valueParts[i] = 3;
                            this.values[3 * i] = numArray4[0];
                            this.values[(3 * i) + 1] = numArray4[1];
                            this.values[(3 * i) + 2] = numArray4[2];
                            this.valueStrings[3 * i] = numArray4[0].ToString();
                            this.valueStrings[(3 * i) + 1] = numArray4[1].ToString();
                            this.valueStrings[(3 * i) + 2] = numArray4[2].ToString();
                            break;
                        }
                    case 10:
                        {
                            float[] numArray5 = new float[2];
                            numArray5 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeCSingl(this.recordBuffer, index2, out num2);
                            this.valueParts[i] = 2;
                            this.values[2 * i] = numArray5[0];
                            this.values[(2 * i) + 1] = numArray5[1];
                            this.valueStrings[2 * i] = numArray5[0].ToString();
                            this.valueStrings[(2 * i) + 1] = numArray5[1].ToString();
                            break;
                        }
                    case 11:
                        {
                            double[] numArray6 = new double[2];
                            numArray6 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeCDoubl(this.recordBuffer, index2, out num2);
                            this.valueParts[i] = 2;
                            this.values[2 * i] = numArray6[0];
                            this.values[(2 * i) + 1] = numArray6[1];
                            this.valueStrings[2 * i] = numArray6[0].ToString();
                            this.valueStrings[(2 * i) + 1] = numArray6[1].ToString();
                            break;
                        }
                    case 12:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeSShort(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 13:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeSNorm(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 14:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeSLong(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 15:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUShort(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 0x10:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUNorm(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 0x11:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeULong(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    // Codes 18 and 22 are both read with DecodeUVari.
                    case 0x12:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUVari(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 0x13:
                        this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeIdent(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        break;

                    case 20:
                        this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeAscii(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        break;

                    case 0x15:
                        this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeDTime(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        break;

                    case 0x16:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUVari(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 0x17:
                        {
                            int num3;
                            int num4;
                            this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeObName(this.recordBuffer, index2, out num2, out num3, out num4);
                            this.valueParts[i] = 1;
                            break;
                        }
                    case 0x18:
                        {
                            int num5;
                            int num6;
                            this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeObjRef(this.recordBuffer, index2, out num2, out num5, out num6);
                            this.valueParts[i] = 1;
                            break;
                        }
                    case 0x19:
                        {
                            int num7;
                            int num8;
                            this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeAttRef(this.recordBuffer, index2, out num2, out num7, out num8);
                            this.valueParts[i] = 1;
                            break;
                        }
                    case 0x1a:
                        this.values[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeStatus(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        this.valueStrings[i] = this.values[i].ToString();
                        break;

                    case 0x1b:
                        this.valueStrings[i] = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUnits(this.recordBuffer, index2, out num2);
                        this.valueParts[i] = 1;
                        break;
                }
                num += num2;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private int ReadObjectAttribute(int index, int param)
        {
            int count = this.templateCounts[param];
            int num4 = this.templateRepCodes[param];
            int num5 = count;
            if (num5 < 1)
            {
                num5 = 1;
            }


            int num2;
            for (int i = 0; i < num5; i++)
            {
                this.valueStrings[i] = "";
                this.values[i] = 0.0;
            }
            num2 = 0;
            if (this.descriptorBits[3] == 1)
            {
                int num3 = this.recordBuffer[index];
                this.attributeLabel = "";
                for (int j = 0; j < num3; j++)
                {
                    this.attributeLabel = this.attributeLabel + ((char)this.recordBuffer[(index + 1) + j]).ToString();

                }
                num2 += 1 + num3;
            }
            if (this.descriptorBits[4] == 1)
            {
                int num7;
                this.attributeCount = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUVari(this.recordBuffer, index + num2, out num7);
                num2 += num7;
            }
            if (this.descriptorBits[5] == 1)
            {
                this.attributeRepCode = this.recordBuffer[index + num2];
                num2++;
            }
            if (this.descriptorBits[6] == 1)
            {
                int num9 = this.recordBuffer[index + num2];
                this.attributeUnits = "";
                for (int k = 0; k < num9; k++)
                {
                    this.attributeUnits = this.attributeUnits + ((char)this.recordBuffer[((index + num2) + 1) + k]).ToString();
                }
                num2 += 1 + num9;
            }
            if (this.descriptorBits[7] == 1)
            {
                int num11;
                // A count of 0 decodes one value; codes outside 1–27 are read as ASCII.
                if (this.attributeCount == 0)
                {
                    this.attributeCount = 1;
                }
                if ((this.attributeRepCode <= 0) || (this.attributeRepCode > 0x1b))
                {
                    this.attributeRepCode = 20;
                }
                this.DecodeValues(index + num2, this.attributeCount, this.attributeRepCode, out num11);
                num2 += num11;
            }
            return num2;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void SetChannelAttribute(int channel, int param)
        {
            if (templateLabels[param] == "REPRESENTATION-CODE")
            {
                this.channelList[channel].RepCode =(int)this.values[0];
            }
            if (templateLabels[param] == "DIMENSION")
            {
                // One size per axis; e.g. [8, 4] becomes 32 samples per frame when
                // BuildDecodeChannels multiplies the entries.
                this.channelList[channel].Dimension = this.attributeCount;
                for (int j = 0; j < this.attributeCount; j++)
                {
                    this.channelList[channel].Element[j] = (int)this.values[j];

                }
            }
            if (templateLabels[param] == "UNITS")
            {
                this.channelList[channel].Units = this.valueStrings[0];
            }
            if (templateLabels[param] == "LONG-NAME")
            {
                this.channelList[channel].LongName = this.valueStrings[0];
            }
            if (templateLabels[param] == "AXIS")
            {
                this.channelList[channel].Axis = this.valueStrings[0];
            }
            if (templateLabels[param] == "PROPERTIES")
            {
                this.channelList[channel].Properties = this.valueStrings[0];
            }
            if (templateLabels[param] == "SOURCE")
            {
                this.channelList[channel].Source = this.valueStrings[0];
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFrameAttribute(int frame, int param)
        {
            if (templateLabels[param] == "DESCRIPTION")
            {
                this.frameList[frame].Desc = this.valueStrings[0];
            }
            // Channel references are kept as text; LinkFrameChannels later matches them to channel
            // names.
            if (templateLabels[param] == "CHANNELS")
            {
                this.frameList[frame].NumOfChannels = this.attributeCount;
                for (int j = 0; j < this.attributeCount; j++)
                {
                    this.frameList[frame].Channels[j] = this.valueStrings[j];


                }
            }
            if (templateLabels[param] == "SPACING")
            {
                // The units of SPACING become the frame's index unit.
                this.frameList[frame].Spacing = this.values[0];
                this.frameList[frame].IndexUnit = this.attributeUnits;
            }
            if (templateLabels[param] == "INDEX-MIN")
            {
                this.frameList[frame].IndexMin = this.values[0];
            }
            if (templateLabels[param] == "INDEX-MAX")
            {
                this.frameList[frame].IndexMax = this.values[0];
            }
            if (templateLabels[param] == "INDEX-TYPE")
            {
                this.frameList[frame].IndexType = this.valueStrings[0];
            }
            if (templateLabels[param] == "DIRECTION")
            {
                this.frameList[frame].Direction = this.valueStrings[0];
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParameterAttribute(int parm, int param)
        {
            if (templateLabels[param] == "LONG-NAME")
            {
                this.parameterList[parm].LongName = this.valueStrings[0];
            }
            if (templateLabels[param] == "VALUES")
            {
                this.parameterList[parm].Values = "";
                for (int j = 0; j < this.attributeCount; j++)
                {
                    this.parameterList[parm].Values = this.parameterList[parm].Values + this.valueStrings[j] + " ";

                }
                this.parameterList[parm].Unit = this.attributeUnits;
                this.parameterList[parm].Code = this.attributeRepCode;
            }
            if (templateLabels[param] == "DIMENSION")
            {
                int num = 1;
                for (int j = 0; j < this.attributeCount; j++)
                {
                    num *= (int)this.values[j];
                }
                this.parameterList[parm].NumOfDimEle = num;
            }
            if (templateLabels[param] == "ZONES")
            {
                this.parameterList[parm].Zones = this.valueStrings[0];
            }
            if (templateLabels[param] == "AXIS")
            {
                this.parameterList[parm].Axis = this.valueStrings[0];
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void LinkFrameChannels()
        {
            for (int i = 0; i < this.NumOfFrame; i++)
            {
                for (int j = 0; j < this.frameList[i].NumOfChannels; j++)
                {
                    for (int k = 0; k < this.NumOfChannel; k++)
                    {
                        if (this.frameList[i].Channels[j] == this.channelList[k].Name)
                        {
                            this.frameList[i].ChannelNo[j] = k;
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildDecodeChannels()
        {
            double[] numArray = new double[this.NumOfFrame];
            double[] numArray2 = new double[this.NumOfFrame];
            double[] numArray3 = new double[this.NumOfFrame];
            int[] numArray4 = new int[this.NumOfFrame];
            int frameNo = 0;
            for (int iloop = this.logicalFileDataStart[this.NoLogicalFileNow - 1]; iloop <= this.logicalFileEnd[this.NoLogicalFileNow - 1]; iloop++)
            {
                if (this.recordTypes[iloop] == 0)
                {
                    int index = this.recordFirstSegment[iloop];
                    int num4;
                    this.LoadLogicalRecord(index, out num4);
                    int num5 = 0;
                    int num6, num7, num8;
                    string iflrorigin;
                    // A frame data record begins with the frame's object name and a UVARI frame
                    // number, and the channel values follow.
                    iflrorigin = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeObName(this.recordBuffer, num5, out num6, out num7, out num8);
                    num5 += num6;
                    int frameLevelCount = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUVari(this.recordBuffer, num5, out num6);
                    num5 += num6;

                    // A record whose name matches no frame is counted under frame 0.
                    frameNo = 0;
                    for (int i = 0; i < this.NumOfFrame; i++)
                    {
                        if (iflrorigin == this.frameList[i].Name)
                        {
                            frameNo = i;
                            break;
                        }
                    }
                    int count = 1;
                    // The frame's first channel is taken as the index and decoded once.
                    int representCode = this.channelList[this.frameList[frameNo].ChannelNo[0]].RepCode;
                    this.DecodeValues(num5, count, representCode, out num6);
                    if (frameLevelCount == 1)
                    {
                        numArray[frameNo] = this.values[0];
                    }
                    numArray2[frameNo] = this.values[0];
                    numArray4[frameNo] = frameLevelCount;
                    // Stored 1-based, so 0 still means "not assigned".
                    this.recordFrameNo[iloop] = frameNo + 1;

                }
            }
            this.NumOfDlisDecodeChannel = 0;
            for (int j = 0; j < this.NumOfFrame; j++)
            {
                if (numArray4[j] > 1)
                {
                    // Example: first index 1000.0, last frame number 401 with index 1100.0 give
                    // (1100-1000)/400 = 0.25. With a single level the spacing stays 0.
                    numArray3[j] = (numArray2[j] - numArray[j]) / ((double)(numArray4[j] - 1));
                }
                // Offsets add up over every channel, flagged or not, so a chosen channel keeps its
                // real place. Example: if GetRepCodeSize gives 4 for each, channels of 1, 1 and 3
                // samples sit at 0, 4 and 8.
                int offsetOfFrameData = 0;
                for (int k = 0; k < this.frameList[j].NumOfChannels; k++)
                {
                    int repCode = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.GetRepCodeSize(this.channelList[this.frameList[j].ChannelNo[k]].RepCode);
                    int samples = 1;
                    for (int m = 0; m < this.channelList[this.frameList[j].ChannelNo[k]].Dimension; m++)
                    {
                        samples *= this.channelList[this.frameList[j].ChannelNo[k]].Element[m];
                    }
                    // A channel without DIMENSION counts as 1 sample.
                    if (samples == 0)
                    {
                        samples = 1;
                    }
                    if (this.frameList[j].IsChannel[k] == 1)
                    {
                        this.decodeChannelList[this.NumOfDlisDecodeChannel] = new DlisDecodeChannel();
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Name = this.channelList[this.frameList[j].ChannelNo[k]].Name;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].RepCode = this.channelList[this.frameList[j].ChannelNo[k]].RepCode;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Units = this.channelList[this.frameList[j].ChannelNo[k]].Units;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Axis = this.channelList[this.frameList[j].ChannelNo[k]].Axis;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Dimension = this.channelList[this.frameList[j].ChannelNo[k]].Dimension;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Element = this.channelList[this.frameList[j].ChannelNo[k]].Element;

                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Samples = samples;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].OffsetOfFrameData = offsetOfFrameData;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].FrameName = this.frameList[j].Name;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].IndexMin = numArray[j];
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].IndexMax = numArray2[j];
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].Spacing = numArray3[j];

                        this.decodeChannelList[this.NumOfDlisDecodeChannel].NumLev = numArray4[j];
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].FrameNo = j + 1;
                        this.decodeChannelList[this.NumOfDlisDecodeChannel].IndexUnit = this.frameList[j].IndexUnit;
                        this.NumOfDlisDecodeChannel++;
                    }
                    offsetOfFrameData += repCode * samples;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void GetDlisFrameChannelDataValue(int NoDlisDecodeChannel, ref float[] Values, ref int NumOfValues)
        {
            NumOfValues = 0;
            for (int iloop = this.logicalFileDataStart[this.NoLogicalFileNow - 1]; iloop <= this.logicalFileEnd[this.NoLogicalFileNow - 1]; iloop++)
            {
                if ((this.recordTypes[iloop] == 0) && (this.decodeChannelList[NoDlisDecodeChannel].FrameNo == this.recordFrameNo[iloop]))
                {
                    int index = this.recordFirstSegment[iloop];
                    int num3;
                    this.LoadLogicalRecord(index, out num3);
                    int num4 = 0;

                    int num5, num6, num7;
                    string iflrorigin;

                    iflrorigin = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeObName(this.recordBuffer, num4, out num5, out num6, out num7);

                    num4 += num5;
                    int num8 = Bravitix.LoggingDataIO.DLIS.DlisDataTypeDecode.DecodeUVari(this.recordBuffer, num4, out num5);
                    num4 += num5;
                    // Skips the frame name and frame number, then the bytes of the channels that
                    // come before this one.
                    num4 += this.decodeChannelList[NoDlisDecodeChannel].OffsetOfFrameData;
                    int count = this.decodeChannelList[NoDlisDecodeChannel].Samples;
                    int representCode = this.decodeChannelList[NoDlisDecodeChannel].RepCode;
                    this.DecodeValues(num4, count, representCode, out num5);
                    for (int j = 0; j < count; j++)
                    {
                        // Each value is narrowed from double to float.
                        Values[j + NumOfValues] = (float)this.values[j];
                    }
                    NumOfValues += count;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurveAndParamsSelectFlagByDefaultFile(string CurveFileName)
        {
            if (!File.Exists(CurveFileName))
                return;
            StreamReader sr = new StreamReader(CurveFileName);
            string st = "";
            string temperForRead = sr.ReadLine();
            int valueRead = 0;

            while (!sr.EndOfStream)
            {
                st = sr.ReadLine().Trim().ToUpper();
               
                if (st == "")
                    break;
                // The marker line itself is also passed on as a parameter name, because the lookup
                // runs after the mode switch.
                if (st == "参")
                    valueRead = 1;
                if (valueRead == 0)
                    SetDlisDecodeChannelByCurveName(st);
                else
                    SetDlisDecodeParaByName(st);
            }
            sr.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDlisDecodeChannelByCurveName(string ChannelName)
        {
            int strLength;
            int i;
            for (i = 0; i < this.NumOfFrame; i++)
            {
                for (int j = 0; j < this.frameList[i].NumOfChannels; j++)
                {
                    strLength = this.frameList[i].Channels[j].IndexOf("_");
                    if (strLength < 0)
                    {
                        strLength = this.frameList[i].Channels[j].Length;
                    }
                    if (ChannelName == this.frameList[i].Channels[j].Substring(0, strLength))
                    {
                        this.frameList[i].IsChannel[j] = 1;
                        break;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDlisDecodeParaByName(string ParaName)
        {
            int strLength;
            for (int i = 0; i < this.NumOfParameter; i++)
            {
                strLength = this.parameterList[i].Name.IndexOf("_");
                if (strLength < 0)
                {
                    strLength = this.parameterList[i].Name.Length;
                }
                if (ParaName == this.parameterList[i].Name.Substring(0, strLength))
                {
                    this.decodeParaList[this.NumOfDlisDecodePar] = new DlisDecodePar();
                    this.decodeParaList[this.NumOfDlisDecodePar].Name = ParaName;
                    if (this.parameterList[i].Values == null)
                    {
                        this.parameterList[i].Values = "";
                    }
                    this.decodeParaList[this.NumOfDlisDecodePar].Values = this.parameterList[i].Values;
                    if (this.parameterList[i].Unit == null)
                    {
                        this.parameterList[i].Unit = "";
                    }
                    this.decodeParaList[this.NumOfDlisDecodePar].Unit = this.parameterList[i].Unit;

                    // CMRParaStr holds 256-character slots plus the single trailing space it
                    // starts with. Each entry is inserted before that space: name and ": " padded
                    // to 20, units padded to 10 at column 20, then the values from column 30.
                    this.CMRParaStr = this.CMRParaStr.Insert(this.NumOfDlisDecodePar * 0x100, (ParaName + ": ").PadRight(0x14));
                    this.CMRParaStr = this.CMRParaStr.Insert(0x14 + (this.NumOfDlisDecodePar * 0x100), (this.parameterList[i].Unit + "  ").PadRight(10));
                    this.CMRParaStr = this.CMRParaStr.Insert(30 + (this.NumOfDlisDecodePar * 0x100), this.parameterList[i].Values);
                    int length;
                    length = this.CMRParaStr.Length;
                    // Pads to 256 × (count + 1) + 1 characters. Example: a first entry with 10
                    // characters of values is 41 long after the inserts; the loop adds 216 spaces,
                    // making 257, so the next slot starts at 256, just before the final space.
                    for (int j = 0; j < ((0x100 * (this.NumOfDlisDecodePar + 1)) - length) + 1; j++)
                    {
                        this.CMRParaStr = this.CMRParaStr + " ";
                    }


                    this.NumOfDlisDecodePar++;
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public DlisIO()
        {
            this.isSul = 0;
            this.readLength = 0x2000;
            this.visibleRecordLength = 0x2000;
            this.segmentCount = 0;
            this.segmentPositions = new List<int>();
            this.segmentLengths = new List<int>();
            this.segmentAttributes = new List<int>();
            this.segmentTypes = new List<int>();
            this.segmentAttributeBits = new int[8];
            this.logicalRecordCount = 0;
            this.recordFirstSegment = new List<int>();
            this.recordSegmentCounts = new List<int>();
            this.recordIsExplicit = new List<int>();
            this.recordTypes = new List<int>();
            this.recordFrameNo = new List<int>();
            this.logicalFileStart = new int[0x14];
            this.logicalFileEnd = new int[0x14];
            this.logicalFileDataStart = new int[0x14];
            this.setCount = 0;
            this.setRecordIndexes = new List<int>();
            this.setTypes = new List<string>();
            this.setNames = new List<string>();
            this.setSelected = new List<int>();
            this.recordBuffer = new byte[0x4e20000];
            this.descriptorBits = new int[8];
            this.templateLabels = new string[50];
            this.templateCounts = new int[50];
            this.templateRepCodes = new int[50];
            this.templateUnits = new string[50];
            this.valueParts = new int[0xfa000];
            this.rawBuffer = new byte[0x7d0000];
            this.valueStrings = new string[0xfa000];
            this.values = new double[0xfa000];
            this.NumOfChannel = 0;
            this.channelList = new Channel[0x1388];
            this.NumOfFrame = 0;
            this.frameList = new Frame[100];
            this.NumOfParameter = 0;
            this.parameterList = new Parameter[0x2710];
            this.decodeChannelList = new DlisDecodeChannel[0x7d0];
            this.NumOfDlisDecodePar = 0;
            this.decodeParaList = new DlisDecodePar[200];
            // Starts as one space; the slot arithmetic in SetDlisDecodeParaByName depends on it.
            this.CMRParaStr = " ";
        }

    }
}
