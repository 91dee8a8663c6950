/*
 * Declares LDFVOL, a plain holder for volume record fields with no behaviour; per its comments the
 * label is 10 bytes, the comment 80 bytes, and three floats use 4-byte VAX format.
 */
namespace FclData
{
	//!  defined the FCL data define struct. 
	internal class LDFVOL
	{
        public string VOLLABL; // 10字节名称
        public short VOLREVN;
        public int VOLBLKP;
        public int VOLBLKS;
        public int VOLFILE;
        public int VOLRECL;
        public string VOLCOMT; // 80字节注释
        public float VOLOWND; // VAX型浮点数4字节
        public float VOLCLIT; // VAX型浮点数4字节

        public string VOLRUNT;
        public float VOLCLNT; // VAX型浮点数4字节,

        public int VOLDIND;
        public int VOLCOFL;
        public float VOLINTL;
        public float VOLINCL;
        public int VOLINNU;
        public int VOLNUMR;
        public int VOLNREC;
    }
}
