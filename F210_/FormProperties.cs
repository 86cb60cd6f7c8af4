using System;
using System.Data;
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
        private SORFILE? sorFile = null;
        //语言表和当前语言（FormMain.SendLanguage）
        private DataTable languageDt;
        private string language = "English";

        /// <summary>
        /// 链路损耗（dB）
        /// </summary>
        public double ChainLoss
        {
            get { return chainLoss; }
            // Setting the value does not refresh the grid; it shows on the next ShowRows.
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
            FormMain.SendLanguage += FormMain_SendLanguage;
            FormMain.SendUnit += FormMain_SendUnit;
            // metricalInfo has no rows yet, so the pane starts empty.
            ShowRows();
        }

        /// <summary>
        /// 语言表中某行当前语言的文字（去掉结尾的冒号）；表中没有时用英文
        /// </summary>
        internal static string LanguageText(DataTable dt, string language, int row, string english)
        {
            string text = "";
            try
            {
                // A null table, a missing row or a missing language column throws here and is
                // swallowed. An empty cell, or one made only of colons, falls back to the English
                // text.
                text = dt.Rows[row][language].ToString().TrimEnd(':', '：');
            }
            catch (Exception)
            {
            }
            return text == "" ? english : text;
        }

        private string L(int row, string english)
        {
            return LanguageText(languageDt, language, row, english);
        }

        private void FormMain_SendLanguage(string language, DataTable dt)
        {
            this.language = language;
            languageDt = dt;
            if (sorFile.HasValue)
            {
                LoadMetricalInfo(sorFile.Value);
            }
        }

        /// <summary>
        /// 波形屏幕设置改了单位或小数位数后重新显示
        /// </summary>
        private void FormMain_SendUnit()
        {
            // This re-runs the language handler with the same table, so LoadMetricalInfo rereads
            // the distance unit and decimal places.
            FormMain_SendLanguage(language, languageDt);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The events are static, so without this they would keep this pane alive and call
                // into its disposed grid.
                FormMain.SendLanguage -= FormMain_SendLanguage;
                FormMain.SendUnit -= FormMain_SendUnit;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 显示迹线的测量参数
        /// </summary>
        public void LoadMetricalInfo(SORFILE sor)
        {
            sorFile = sor;
            SOR_FXD fxd = sor.FixedParams;
            // The group index is stored times 100000: 146800 becomes 1.46800.
            double n = fxd.iGroupIndex / 100000.0;
            // The range and the resolution follow the wave pane's formulas.
            double range = fxd.iAcqRange > 0 && n > 0
                ? fxd.iAcqRange / 10000.0 * 299.792458 / n / 1000.0
                : fxd.iAcqRangeDis / 10000.0;
            // Only the first data spacing is used. A null or empty array gives 0, and the
            // resolution then shows 0.
            double spacing = fxd.iDataSpacing != null && fxd.iDataSpacing.Length > 0 ? fxd.iDataSpacing[0] : 0;
            // Resolution is shown in metres. For example, spacing = 100000 and n = 1.5 give 100000
            // × 299.792458 / 1.5e8 ≈ 0.2 m. With n of zero or less it is 0.
            double resolution = n > 0 ? spacing * 299.792458 / (n * Math.Pow(10.0, 8.0)) : 0;
            string date = "";
            try
            {
                // If the timestamp cannot be converted, the date row stays empty.
                date = PublicFunction.myGetTime(fxd.uiDateTimeStamp.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {
            }
            double unit;
            string unitName = DistanceUnit(out unit);
            // DisDecimalNum 3 gives "f3", so 20.4213 km shows as 20.421.
            string disFormat = "f" + SetConfig.Instance.UnitConfig.DisDecimalNum;
            metricalInfo = new string[,]
            {
                { L(235, "Wavelength"), (fxd.sActualWavelength / 10.0).ToString("0.#") + " nm" },
                { L(234, "Pulse Width"), (fxd.sPulseWidthsUsed != null && fxd.sPulseWidthsUsed.Length > 0 ? fxd.sPulseWidthsUsed[0] : 0) + " ns" },
                { L(233, "Range"), (range * unit).ToString(disFormat) + " " + unitName },
                { L(298, "Horizontal Resolution"), resolution.ToString("0.###") + " m" },
                { L(236, "Refractive Index"), n.ToString("0.00000") },
                { "Averages", fxd.iAveragesNum.ToString() },
                { L(283, "Test Date"), date },
                { "Cable ID", sor.GeneralParams.strCableID ?? "" },
                { L(228, "Fiber ID"), sor.GeneralParams.strFiberID ?? "" },
                { "Location A", sor.GeneralParams.strOriginatingLocation ?? "" },
                { "Location B", sor.GeneralParams.strTerminatingLocation ?? "" },
                { L(231, "Operator"), sor.GeneralParams.strOperator ?? "" },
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
            // This is called on every repaint, so the grid is rebuilt only when the text changes.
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
            // info must not be null, because SequenceEqual throws on it. An equal array leaves the
            // grid untouched. The array is kept, not copied.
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
            sorFile = null;
            markInfo = new string[0];
            cursorXY = "";
            chainLoss = 0;
            spalORL = 0;
            ShowRows();
        }

        private void ShowRows()
        {
            string dbFormat = "f" + SetConfig.Instance.UnitConfig.DBDecimalNum;
            // All rows are rebuilt on each call, in a fixed order: trace parameters, loss and
            // cursor rows, then marker results.
            dgvInfo.Rows.Clear();
            for (int i = 0; i < metricalInfo.GetLength(0); i++)
            {
                dgvInfo.Rows.Add(metricalInfo[i, 0], metricalInfo[i, 1]);
            }
            // Without a loaded trace the grid stays empty, so the link loss, ORL and cursor rows
            // appear only with a trace.
            if (metricalInfo.GetLength(0) == 0)
            {
                return;
            }
            dgvInfo.Rows.Add(L(243, "Link Loss"), chainLoss.ToString(dbFormat) + " dB");
            dgvInfo.Rows.Add(L(290, "ORL"), spalORL.ToString(dbFormat) + " dB");
            dgvInfo.Rows.Add(L(297, "Cursor Position"), cursorXY);
            string loss = L(247, "Loss"), distance = L(248, "Distance"), attenuation = L(249, "Atten. Coef.");
            string[] names = { L(331, "Splice Loss (dB)"), L(349, "ORL") + " (dB)", loss + " 1-2 (dB)", distance + " 1-2 (km)", attenuation + " 1-2 (dB/km)",
                loss + " 3-4 (dB)", distance + " 3-4 (km)", attenuation + " 3-4 (dB/km)" };
            // markInfo entries are matched to names by position. A shorter array shows fewer rows,
            // and entries past the eighth are ignored.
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
            // The factor multiplies a value in km. For 2.5 km that is 2500 m, 8202.1 ft or 1.5534
            // mi. Any unit not listed is shown as km.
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
