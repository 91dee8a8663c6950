/*
 * Holds eight private string fields that the constructor sets to empty strings. The class exposes
 * no member to read or change them.
 */
namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// 公共参数
    /// </summary>
    public class CommonPar
    {
        private string CommonPar_1 ;
        private string CommonPar_2 ;
        private string CommonPar_3 ;
        private string CommonPar_4 ;
        private string CommonPar_5 ;
        private string CommonPar_6 ;
        private string CommonPar_7 ;
        private string CommonPar_8 ;

        public CommonPar()
        {
            // Every field starts as an empty string rather than null.
            this.CommonPar_1 = "";
            this.CommonPar_2 = "";
            this.CommonPar_3 = "";
            this.CommonPar_4 = "";
            this.CommonPar_5 = "";
            this.CommonPar_6 = "";
            this.CommonPar_7 = "";
            this.CommonPar_8 = "";
        }
    }
}
