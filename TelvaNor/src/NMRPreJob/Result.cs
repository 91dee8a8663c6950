/*
 * Holds the NMR fluid properties for crude oil, gas, water and a fourth group whose fields end in
 * MF: hydrogen index, diffusion, T1 and bulk, diffusion and total T2 values, plus oil density and
 * gas density. A nested Suggestion object carries the suggested acquisition parameters for three
 * modes.
 */
using System.Windows.Forms;

namespace NMRPreJob
{
    public class Result
    {

        public float HIO; //原油含氢指数
        public float DOIL; //原油密度g/cm3
        public float T1OL; //原油T1

        public float T2DOL; //原油扩散T2
        public float T2BOL;//原油体积T2
        public float T2OL; //原油T2

        public float DENG;//气密度
        public float HIG; //气
        public float DGAS; //扩散项
        public float T1GS;

        public float T2BGS;//体积T2
        public float T2DGS; //扩散项
        public float T2GS; //T2

        public float HIW; //水
        public float DWT; //扩散项
        public float BW;
        public float T1WT; //T1

        public float T2BWT;
        public float T2DWT; //扩散项
        public float T2WT; //T2

        public float HIMF;//HIMF
        public float DMF; //扩散项
        public float T1MF; //T1

        public float T2BMF; //t2
        public float T2DMF; //扩散项
        public float T2MF; //T2
        public Suggestion SuggestionResult;
        /// <summary>
        /// The constructor creates the Suggestion, so SuggestionResult is not null on a new Result
        /// unless a caller replaces it.
        /// </summary>
        public Result()
        {
            SuggestionResult = new Suggestion();
        }
        /// <summary>
        /// The parameters fall into three groups by prefix: standard T2 with one TE, one TW and an
        /// echo count; double TW with one TE, a short TW range and a long TW; and double TE with
        /// short and long TE, one TW and one echo count for each TE.
        /// </summary>
        public class Suggestion
        {
           public float StandardT2_TE;
           public float StandardT2_TW;
           public int StandardT2_NoEcho;
           public float DoubleTW_TE;
           public float DoubleTW_TWSmin;
           public float DoubleTW_TWSmax;
           public float DoubleTW_TWL;
           public int DoubleTW_NoEcho;
           public float DoubleTE_TES;
           public float DoubleTE_TEL;
           public float DoubleTE_TW;
           public int DoubleTE_NoEchoS;
           public int DoubleTE_NoEchoL;
        }
    }
}
