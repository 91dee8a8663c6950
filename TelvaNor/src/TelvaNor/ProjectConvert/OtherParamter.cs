/*
 * Third wizard page. It keeps the shared ProjectConverterResult, but SaveOtherPar writes nothing
 * to it and returns true, so the wizard can always step past this page.
 */
using System.Windows.Forms;

namespace TelvaNor.ProjectConvert
{
    /// <summary>
    ///Сохраняет параметры конвертирования
    /// </summary>
    public partial class OtherParamter : UserControl
    {
        private ProjectConverterResult _ProjectResult;

        public OtherParamter(ProjectConverterResult _ProjectResult)
        {
            InitializeComponent();
            this._ProjectResult = _ProjectResult;
        }

      


        /// <summary>
        /// 保存参数
        /// </summary>
        /// <returns></returns>
        public bool SaveOtherPar()
        {
            
            return true;
        }
    }
}
