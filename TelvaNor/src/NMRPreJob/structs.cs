/*
 * Facepar holds the input parameters for a pre-job computation and sets their defaults. PreJob
 * runs the computation through a callback file: RunPreJob writes "start" to the file and opens a
 * modal form. A Windows Forms timer reads the file every 199 ms while the form's message loop
 * runs. When the text contains "end", it stops polling and closes the form, so the blocked
 * RunPreJob call returns.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace NMRPreJob
{
        public class Facepar
        {
            public int FLGS;  
            public int FLMF ;
            public int FLOL; 
            public float FLWT; 
            public PORType FS ;
            /// <summary>
            /// PERM and T2BV are filled in the constructor as two seven-entry arrays; the same
            /// index in each holds one pair, for example 0.01 with 10 and 10000 with 25.
            /// </summary>
            public float[] PERM;
            public float[] T2BV;
            public float PPHI ;
            public float DFCT;
            public float CC ;
            public float RNG ;
            public float T1MF ;
            public float D0MF;
            public float Shx;
            public float PIMF;
            public float RT12;
            public int FLTO ;
            public float T1OI;
            public int FLDO;
            public float D0OI;
            public float YOIL;
            public int DGFG ;
            public float DG;
            public int HIGF;
            public float HIG ;
            public float TEMP;
            public int TUF ;
            public float PRES;
            public int PUPS;
            public ModeTpype ModeType;
            public float G ;
            public float TE;
            public float GFCT ;
            public float GM;
            public float Tdecay;
            public float FLTM ;
            public float FLDM ;
            public float SGMA ;
            public float TEL ;
            public float TES;
            public float TWL;
            public float TWS;
            /// <summary>
            /// FLTM, FLDM, SGMA, TEL, TES, TWL and TWS are not set here, so they start at 0 until a
            /// caller fills them.
            /// </summary>
            public Facepar()
            {
                FLGS = 1;
                FLMF = 0;
                FLOL = 1;
                FLWT = 1f;
                FS = PORType.tight;
                PERM = new float[] { 0.01f, 0.1f, 1f, 10f, 100f, 1000f, 10000f };
                T2BV = new float[] { 10f, 12.5f, 15f, 17.5f, 20f, 22.5f, 25f };
                PPHI = 20f;
                DFCT = 1f;
                CC = 4f;
                RNG = 0.5f;
                T1MF = 3f;
                D0MF = 1.5f;
                Shx = 38f;
                PIMF = 20f;
                RT12 = 1.5f;
                FLTO = 1;
                T1OI = 3f;
                FLDO = 1;
                D0OI = 3f;
                YOIL = 3f;
                DGFG = 1;
                DG = 0.25f;
                HIGF = 1;
                HIG = 0.4f;
                TEMP = 200f;
                TUF = 0;
                PRES = 3000f;
                PUPS =0;
                ModeType = ModeTpype.Standard_T2_Logging;
                G = 13.5f;
                TE = 1.2f;
                GFCT = 0.8f;
                GM = 4258f;
                // The integer 80 is converted implicitly to the float field.
                Tdecay=80;
            }
        }
        public class PreJob
        {
            /// <summary>
            /// This System.Windows.Forms.Timer raises Tick on the UI thread. Ticks therefore arrive
            /// while ShowDialog's modal loop is running.
            /// </summary>
            Timer timer;
            /// <summary>
            /// Holds the last trimmed file content that was read. A tick whose content is unchanged
            /// does nothing.
            /// </summary>
            string result_Content;
            ComputeUI_CN winform;
            public PreJob()
            {
                timer = new Timer();
                result_Content = "";
                winform = new ComputeUI_CN();
                timer.Tick += new EventHandler(timer_Tick);
                // Enabling the timer here starts it at construction. Ticks are only handled once a
                // message loop runs, such as the one in ShowDialog.
                timer.Enabled = true;
                timer.Interval = 199;
            }
            void timer_Tick(object sender, EventArgs e)
            {
                string content;
                // A file that cannot be read now (the host writing it) is read again on the next tick.
                try
                {
                    content = System.IO.File.ReadAllText(TelvaNor.GlobalParameters.CallBackFilePath,System.Text.Encoding.Default);
                }
                catch (System.IO.IOException)
                {
                    return;
                }
                // Empty or whitespace-only content is ignored. Content equal to the last text seen
                // is also ignored, such as the "start" that RunPreJob writes, which is recorded on
                // the first tick.
                if (content==null||content.Trim().Equals("")||content.Trim().Equals(result_Content))
                    return;
                result_Content = content.Trim();
                // The check ignores case and matches "end" anywhere in the text, so both "END" and
                // "job end" close the form.
                if (result_Content.ToLower().Contains("end"))
                {
                    timer.Stop();
                    winform.Close();

                }

            }
            internal bool RunPreJob()
            {
                
                //执行计算
                System.IO.File.WriteAllText(TelvaNor.GlobalParameters.CallBackFilePath,"start");
                timer.Start();
                // ShowDialog blocks until timer_Tick closes the form. The method then returns true
                // on every path that gets this far.
                winform.ShowDialog();
                return true;
            }
        }
    }
