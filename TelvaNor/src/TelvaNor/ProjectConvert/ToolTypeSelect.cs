/*
 * First wizard page: it shows the shared result's tool type and writes the selection back when the
 * wizard moves on.
 */
using System;
using System.Windows.Forms;

namespace TelvaNor.ProjectConvert
{
    /// <summary>
    /// 选择设备类型
    /// </summary>
    public partial class ToolTypeSelect : UserControl
    {
        private ProjectConverterResult _ProjectResult;
        public ToolTypeSelect(ProjectConverterResult _ProjectResult)
        {
            InitializeComponent();
            this._ProjectResult = _ProjectResult;
            SetToolType();
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetToolType( )
        {
            // Replaces the designer's items with CMR and MRILP and selects the entry equal to
            // ToolType; the list is disabled, so the user cannot change that choice.
            ToolTypeCombox.Items.Clear();
            ToolTypeCombox.Items.Add("CMR");
            ToolTypeCombox.Items.Add("MRILP");
            ToolTypeCombox.SelectedIndex=ToolTypeCombox.Items.IndexOf(_ProjectResult.ToolType );
            ToolTypeCombox.Enabled = false;
        }

        /// <summary>
        ///保存设备类型
        /// </summary>
        /// <returns></returns>
        public bool SaveToolType()
        {
            // Fails only when ToolType matched neither item, which leaves IndexOf at -1 and
            // nothing selected.
            if (ToolTypeCombox.SelectedIndex < 0)
            {
                MessageBox.Show("请选择仪器类型");
                return false;
            }

            _ProjectResult.ToolType = ToolTypeCombox.SelectedItem.ToString();
            return true;
        }
    }
}
