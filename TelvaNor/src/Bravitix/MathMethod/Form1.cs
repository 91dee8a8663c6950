/*
 * Test form whose button builds a 100 by 200 matrix with a[i,j] = i + j and shows how many
 * milliseconds one SVD_Float.SVD call on it takes.
 */
using System;
using System.Windows.Forms;

namespace Bravitix.MathMethod
{
    using System.Runtime.CompilerServices;

    public partial class Form1 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Form1()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {


             int row = 100;
            int col = 200;
            float[,] a = new float[row,col];

            for(int i=0;i< a.GetLength(0); i++)
            {
                for (int j = 0; j < a.GetLength(1); j++)
                {
                    a[i, j] = i+j;
                }
            }

            System.Diagnostics.Stopwatch m_timer = new System.Diagnostics.Stopwatch();
            m_timer.Start();
            SVD_Float svd = new SVD_Float();
            svd.SVD(a,0.000001f);
             
            // The elapsed time is read before the message box opens, so the time the dialog stays
            // open is not counted.
            MessageBox.Show(m_timer.ElapsedMilliseconds.ToString());
            m_timer.Stop();


        }
    }
}
