using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace F210_
{
    /// <summary>
    /// 迹线属性窗格：测量参数、链路损耗、光标位置和标记点的测量结果
    /// </summary>
    public class FormProperties : DockContent
    {
        /// <summary>
        /// 1 km 的英尺数
        /// </summary>
        public static double ftUnit = 3280.839895;
        /// <summary>
        /// 1 km 的英里数
        /// </summary>
        public static double MileUnit = 1 / 1.609344;

        private DataGridView dgvInfo;
        private double chainLoss = 0;
        private double spalORL = 0;
        private string cursorXY = "";
        private string[] markInfo = new string[0];
        private string[,] metricalInfo = new string[0, 2];

        /// <summary>
        /// 链路损耗（dB）
        /// </summary>
        public double ChainLoss
        {
            get { return chainLoss; }
            set { chainLoss = value; }
        }

        /// <summary>
        /// 链路回波损耗（dB）
        /// </summary>
        public double SpalORL
        {
            get { return spalORL; }
            set { spalORL = value; }
        }

        public FormProperties()
        {
            dgvInfo = new DataGridView();
            dgvInfo.Dock = DockStyle.Fill;
            dgvInfo.ReadOnly = true;
            dgvInfo.AllowUserToAddRows = false;
            dgvInfo.AllowUserToDeleteRows = false;
            dgvInfo.AllowUserToResizeRows = false;
            dgvInfo.RowHeadersVisible = false;
            dgvInfo.ColumnHeadersVisible = false;
            dgvInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvInfo.BackgroundColor = Color.White;
            dgvInfo.Columns.Add("Item", "Item");
            dgvInfo.Columns.Add("Value", "Value");
            Controls.Add(dgvInfo);
            Text = "Metrical information";
            Name = "FormProperties";
            CloseButtonVisible = false;
            ShowRows();
        }

        /// <summary>
        /// 显示迹线的测量参数
        /// </summary>
        public void LoadMetricalInfo(SORFILE sor)
        {
            SOR_FXD fxd = sor.FixedParams;
            double n = fxd.iGroupIndex / 100000.0;
            // The range and the resolution follow the wave pane's formulas.
            double range = fxd.iAcqRange > 0 && n > 0
                ? fxd.iAcqRange / 10000.0 * 299.792458 / n / 1000.0
                : fxd.iAcqRangeDis / 10000.0;
            double spacing = fxd.iDataSpacing != null && fxd.iDataSpacing.Length > 0 ? fxd.iDataSpacing[0] : 0;
            double resolution = n > 0 ? spacing * 299.792458 / (n * Math.Pow(10.0, 8.0)) : 0;
            string date = "";
            try
            {
                date = PublicFunction.myGetTime(fxd.uiDateTimeStamp.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {
            }
            double unit;
            string unitName = DistanceUnit(out unit);
            string disFormat = "f" + SetConfig.Instance.UnitConfig.DisDecimalNum;
            metricalInfo = new string[,]
            {
                { "Wavelength", (fxd.sActualWavelength / 10.0).ToString("0.#") + " nm" },
                { "Pulse width", (fxd.sPulseWidthsUsed != null && fxd.sPulseWidthsUsed.Length > 0 ? fxd.sPulseWidthsUsed[0] : 0) + " ns" },
                { "Range", (range * unit).ToString(disFormat) + " " + unitName },
                { "Resolution", resolution.ToString("0.###") + " m" },
                { "IOR", n.ToString("0.00000") },
                { "Averages", fxd.iAveragesNum.ToString() },
                { "Date", date },
                { "Cable ID", sor.GeneralParams.strCableID ?? "" },
                { "Fiber ID", sor.GeneralParams.strFiberID ?? "" },
                { "Location A", sor.GeneralParams.strOriginatingLocation ?? "" },
                { "Location B", sor.GeneralParams.strTerminatingLocation ?? "" },
                { "Operator", sor.GeneralParams.strOperator ?? "" },
                { "Comment", sor.GeneralParams.strComment ?? "" },
                { "Supplier", sor.SupplierParams.strSupplierName ?? "" },
                { "OTDR", sor.SupplierParams.strMainframeID ?? "" },
                { "Serial number", sor.SupplierParams.strMainframeSerNum ?? "" },
            };
            ShowRows();
        }

        /// <summary>
        /// 光标位置（波形窗格每次重绘时调用）
        /// </summary>
        public void UpdateCursorXY(string value)
        {
            if (value != cursorXY)
            {
                cursorXY = value;
                ShowRows();
            }
        }

        /// <summary>
        /// 标记点的测量结果：熔接损耗、回波损耗，1-2 段和 3-4 段的损耗、距离、衰减
        /// </summary>
        public void UpdateMarkInfo(string[] info)
        {
            if (!info.SequenceEqual(markInfo))
            {
                markInfo = info;
                ShowRows();
            }
        }

        /// <summary>
        /// 关闭全部迹线后清空
        /// </summary>
        public void ClearInfo()
        {
            metricalInfo = new string[0, 2];
            markInfo = new string[0];
            cursorXY = "";
            chainLoss = 0;
            spalORL = 0;
            ShowRows();
        }

        private void ShowRows()
        {
            string dbFormat = "f" + SetConfig.Instance.UnitConfig.DBDecimalNum;
            dgvInfo.Rows.Clear();
            for (int i = 0; i < metricalInfo.GetLength(0); i++)
            {
                dgvInfo.Rows.Add(metricalInfo[i, 0], metricalInfo[i, 1]);
            }
            if (metricalInfo.GetLength(0) == 0)
            {
                return;
            }
            dgvInfo.Rows.Add("Link loss", chainLoss.ToString(dbFormat) + " dB");
            dgvInfo.Rows.Add("ORL", spalORL.ToString(dbFormat) + " dB");
            dgvInfo.Rows.Add("Cursor", cursorXY);
            string[] names = { "Splice loss (dB)", "Return loss (dB)", "Loss 1-2 (dB)", "Distance 1-2 (km)", "Attenuation 1-2 (dB/km)",
                "Loss 3-4 (dB)", "Distance 3-4 (km)", "Attenuation 3-4 (dB/km)" };
            for (int i = 0; i < names.Length && i < markInfo.Length; i++)
            {
                dgvInfo.Rows.Add(names[i], markInfo[i]);
            }
        }

        /// <summary>
        /// 距离单位的名称和由公里换算的倍数
        /// </summary>
        internal static string DistanceUnit(out double unit)
        {
            switch (SetConfig.Instance.UnitConfig.DisUnit)
            {
                case EnumDisUint.M:
                    unit = 1000;
                    return "m";
                case EnumDisUint.FT:
                    unit = ftUnit;
                    return "ft";
                case EnumDisUint.Mi:
                    unit = MileUnit;
                    return "mi";
                default:
                    unit = 1;
                    return "km";
            }
        }
    }
}
