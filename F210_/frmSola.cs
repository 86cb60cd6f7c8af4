using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Data.OleDb;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Application = System.Windows.Forms.Application;
using ManagedSolaOTDR;

namespace F210_ {
	public partial class frmSola : Form {

        /// <summary>
        /// 保存Sola双波曲线为pdf
        /// </summary>
        private void SaveSolaPdf(string path)
        {
            // Every table and image below is added at PageSizeWidth minus 72 as its width, so all
            // blocks share one content width; change that margin in one place and the rest must
            // follow.
            PdfOperate pdfOperate = new PdfOperate(36.0f, 36.0f, 46.0f, 36.0f);
            // The finally block closes and disposes the document on every path. Only
            // DocumentException and IOException are caught and logged; any other exception, such
            // as an index error below, still leaves the method after the document is closed.
            try
            {
                pdfOperate.setLanguage(language);
                // The second argument to OpenDocument depends only on whether label4 is drawn in
                // red, so changing that label's colour scheme changes how the document is opened.
                if (label4.ForeColor != Color.Red)
                {
                    pdfOperate.OpenDocument(path, true, dt);
                }
                else
                {
                    pdfOperate.OpenDocument(path, false, dt);
                }
                pdfOperate.SetBaseFont(proPath + "ARIALUNI.ttf");

                // Single-column tables with a 16-point phrase serve as section titles; the same
                // pattern repeats for each section below.
                PdfPTable table = new PdfPTable(1);
                table.SetWidths(new float[] { 1 });
                pdfOperate.setPhrase(GetLanguageCell(280, language, dt), 16, true);    //Sola双波报告
                pdfOperate.AddPdfCell(table, 2);
                // iTextSharp does not render a table row that is left incomplete, so each table
                // must receive a multiple of its column count in cells.
                pdfOperate.AddPdfTable(table, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);
                //双波报告头
                PdfPTable table1 = new PdfPTable(4);
                table1.SetWidths(new float[] { 0.9f, 1.1f, 0.9f, 1.1f });

                pdfOperate.setPhrase(GetLanguageCell(281, language, dt), 9, true);    //曲线名称
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(solaName, 9, false);
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(GetLanguageCell(282, language, dt), 9, true);    //视图类型
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                // solaDateTime must hold a date and a time separated by a space; with no space
                // str[1] is out of range and the report stops here.
                String[] str = solaDateTime.Split(' ');
                pdfOperate.setPhrase(GetLanguageCell(283, language, dt), 9, true);    //测试日期
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(str[0], 9, false);
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(GetLanguageCell(284, language, dt), 9, true);    //测试时间
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(str[1], 9, false);
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(GetLanguageCell(285, language, dt), 9, true);    //平均式折射率
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(GetLanguageCell(286, language, dt), 9, true);    //盲区
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table1, 0, 1, 0);
                pdfOperate.AddPdfTable(table1, pdfOperate.PageSizeWidth - 72, true, 0);
                PdfPTable table2 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(287, language, dt), 16, true);    //双波长总损耗及回波损耗
                pdfOperate.AddPdfCell(table2, 2);
                pdfOperate.AddPdfTable(table2, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 4);

                PdfPTable table3 = new PdfPTable(3);
                pdfOperate.setPhrase(" ", 9, true);
                pdfOperate.SetPdfCell(table3, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(288, language, dt), 9, true);    //单程链路长度
                pdfOperate.SetPdfCell(table3, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(289, language, dt), 9, true);    //总损耗
                pdfOperate.SetPdfCell(table3, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(290, language, dt), 9, true);    //回波损耗
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(GetLanguageCell(291, language, dt), 9, true);    //平均损耗
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(GetLanguageCell(292, language, dt), 9, true);    //最大事件
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(GetLanguageCell(293, language, dt), 9, true);    //最大分离点
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table3, 1, 1);
                pdfOperate.AddPdfTable(table3, pdfOperate.PageSizeWidth - 72, true, 0);

                PdfPTable table4 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(294, language, dt), 16, true);    //Sola测试状态
                pdfOperate.AddPdfCell(table4, 2);
                pdfOperate.AddPdfTable(table4, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 4);


                PdfPTable table5 = new PdfPTable(4);
                pdfOperate.setPhrase(GetLanguageCell(295, language, dt), 9, true);    //光纤
                pdfOperate.SetPdfCell(table5, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(296, language, dt), 9, true);    //噪声门限
                pdfOperate.SetPdfCell(table5, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(297, language, dt), 9, true);    //鼠标位置
                pdfOperate.SetPdfCell(table5, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(298, language, dt), 9, true);    //横向分辨率
                pdfOperate.SetPdfCell(table5, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table5, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table5, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table5, 1, 1);
                pdfOperate.setPhrase(" ", 9, false);
                pdfOperate.AddPdfCell(table5, 1, 1);
                pdfOperate.AddPdfTable(table5, pdfOperate.PageSizeWidth - 72, true, 0);

                PdfPTable table6 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(299, language, dt), 16, true);    //Sola光纤标准
                pdfOperate.AddPdfCell(table6, 2);
                pdfOperate.AddPdfTable(table6, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);

                PdfPTable table7 = new PdfPTable(2);
                table7.SetWidths(new float[] { 0.3f, 0.7f });
                pdfOperate.setPhrase(GetLanguageCell(300, language, dt), 9, true);    //光纤等级
                pdfOperate.AddPdfCell(table7, 0, 1, 0);
                pdfOperate.setPhrase(label4.Text, 9, false);
                pdfOperate.AddPdfCell(table7, 0, 1, 0);
                pdfOperate.AddPdfTable(table7, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);

                PdfPTable table8 = new PdfPTable(3);
                pdfOperate.setPhrase(GetLanguageCell(301, language, dt), 9, true);    //波长
                pdfOperate.SetPdfCell(table8, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(302, language, dt), 9, true);    //累积损耗(dB)
                pdfOperate.SetPdfCell(table8, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(303, language, dt), 9, true);    //光纤反射率(dB)
                pdfOperate.SetPdfCell(table8, 1, 1, 1, 1, BaseColor.LightGray);


                // Index 0 of WaveEventTable is shown as the 1310 row and index 1 as the 1550 row.
                // When a wavelength has no events, its row shows dashes instead of numbers.
                if (solaEvent.WaveEventTable[0].iEventsNumber - 1 >= 0)
                {
                    String loss1310;
                    // Total link loss is the cumulative loss at the receive-fiber event, or at the
                    // last event when no receive-fiber index is set, minus the cumulative loss at
                    // the launch-fiber event. For example 5.200 dB at the end and 0.300 dB at
                    // launch gives "4.900".
                    if (solaEvent.WaveEventTable[0].iRecvFiberIndex > 0)
                    {
                        loss1310 = (solaEvent.WaveEventTable[0].EventsInfo[solaEvent.WaveEventTable[0].iRecvFiberIndex].fTotalLoss -
                            solaEvent.WaveEventTable[0].EventsInfo[(solaEvent.WaveEventTable[0].iLaunchFiberIndex)].fTotalLoss).ToString("0.000");
                    }
                    else
                    {
                        loss1310 = (solaEvent.WaveEventTable[0].EventsInfo[solaEvent.WaveEventTable[0].iEventsNumber - 1].fTotalLoss -
                            solaEvent.WaveEventTable[0].EventsInfo[(solaEvent.WaveEventTable[0].iLaunchFiberIndex)].fTotalLoss).ToString("0.000");
                    }
                    // The absolute value is taken so return loss is always printed without a sign.
                    String reflactionR1310 = Math.Abs(solaEvent.TotalReturnLoss[0]).ToString("0.000");

                    pdfOperate.setPhrase("1310", 9, true);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase(loss1310, 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase(reflactionR1310, 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                }
                else
                {
                    pdfOperate.setPhrase("1310", 9, true);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase("---", 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase("---", 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                }
                if (solaEvent.WaveEventTable[1].iEventsNumber - 1 >= 0)
                {
                    String loss1550;
                    // Same rule as the 1310 row: receive-fiber event if its index is above zero,
                    // otherwise the last event, each minus the launch-fiber event's cumulative
                    // loss.
                    if (solaEvent.WaveEventTable[1].iRecvFiberIndex > 0)
                    {
                        loss1550 = (solaEvent.WaveEventTable[1].EventsInfo[solaEvent.WaveEventTable[1].iRecvFiberIndex].fTotalLoss -
                            solaEvent.WaveEventTable[1].EventsInfo[(solaEvent.WaveEventTable[1].iLaunchFiberIndex)].fTotalLoss).ToString("0.000");
                    }
                    else
                    {
                        loss1550 = (solaEvent.WaveEventTable[1].EventsInfo[solaEvent.WaveEventTable[1].iEventsNumber - 1].fTotalLoss -
                            solaEvent.WaveEventTable[1].EventsInfo[(solaEvent.WaveEventTable[1].iLaunchFiberIndex)].fTotalLoss).ToString("0.000");
                    }
                    String reflactionR1550 = Math.Abs(solaEvent.TotalReturnLoss[1]).ToString("0.000");
                    pdfOperate.setPhrase("1550", 9, true);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase(loss1550, 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase(reflactionR1550, 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                }
                else
                {
                    pdfOperate.setPhrase("1550", 9, true);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase("---", 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                    pdfOperate.setPhrase("---", 9, false);
                    pdfOperate.AddPdfCell(table8, 1, 1);
                }
                pdfOperate.AddPdfTable(table8, pdfOperate.PageSizeWidth - 72, true, 0);

                PdfPTable table9 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(304, language, dt), 16, true);   //综合曲线图
                pdfOperate.AddPdfCell(table9, 2);
                pdfOperate.AddPdfTable(table9, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);

                // The combined trace is captured from panel9 at its on-screen size and scaled to
                // the content width, so its look follows the current window layout.
                System.Drawing.Bitmap Image1 = new Bitmap(panel9.Width, panel9.Height);
                panel9.DrawToBitmap(Image1, new System.Drawing.Rectangle(0, 0, panel9.Width, panel9.Height));
                System.Drawing.Image image1 = Image1;
                pdfOperate.AddImage(image1, pdfOperate.PageSizeWidth - 72, 25);

                // The event map needs at least one event: eventPic is indexed by iEventsNumber
                // minus 1. The bitmap is 50 pixels wider than the last event icon's left edge so
                // that icon is not cut off.
                Bitmap bitmap = new Bitmap(eventPic[solaEvent.EventTable.iEventsNumber - 1].Location.X + 50, panel5.Height);
                Graphics g = Graphics.FromImage(bitmap);
                g.Clear(Color.White);
                // A thick line at half the panel height, from the left edge to the last event
                // icon, stands for the fiber; icons are then drawn over it.
                g.DrawLine(new Pen(Color.Black, 4), 0, panel5.Height / 2, eventPic[solaEvent.EventTable.iEventsNumber - 1].Location.X, panel5.Height / 2);
                // Each child control is rendered at its own location in Controls order, so later
                // controls overlap earlier ones where they meet.
                foreach (Control c in panel5.Controls)
                {
                    Bitmap cbitemap = new Bitmap(c.Width, c.Height);
                    c.DrawToBitmap(cbitemap, new System.Drawing.Rectangle(new Point(0, 0), c.Size));
                    g.DrawImage(cbitemap, c.Location);
                }
                // The ratio maps the line's pixel length to the page content width, and the panel
                // height is scaled by the same ratio to keep proportions. For example a content
                // width of 523 and a last icon at X 1046 give 0.5, so an 80-pixel panel prints 40
                // high.
                float ratio = (pdfOperate.PageSizeWidth - 72) / eventPic[solaEvent.EventTable.iEventsNumber - 1].Location.X;
                pdfOperate.AddImage(bitmap, pdfOperate.PageSizeWidth - 72, panel5.Height * ratio);


                PdfPTable table10 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(305, language, dt), 16, true);     //事件列表
                pdfOperate.AddPdfCell(table10, 2);
                pdfOperate.AddPdfTable(table10, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);

                // The header spans two rows: the first two headings span both rows and the two
                // value headings each span the two wavelength sub-columns, so the four "nm" cells
                // that follow fill columns three to six.
                PdfPTable table11 = new PdfPTable(6);
                table11.SetWidths(new float[] { 1.1f, 0.9f, 0.5f, 0.5f, 0.5f, 0.5f });
                pdfOperate.setPhrase(GetLanguageCell(306, language, dt), 9, true);    //事件号
                pdfOperate.SetPdfCell(table11, 1, 1, 2, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(307, language, dt), 9, true);    //事件类型
                pdfOperate.SetPdfCell(table11, 1, 1, 2, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(308, language, dt), 9, true);    //累积损耗
                pdfOperate.SetPdfCell(table11, 1, 1, 1, 2, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(309, language, dt), 9, true);    //光纤反射率
                pdfOperate.SetPdfCell(table11, 1, 1, 1, 2, BaseColor.LightGray);
                pdfOperate.setPhrase("1310 nm", 9, false);
                pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase("1550 nm", 9, false);
                pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase("1310 nm", 9, false);
                pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase("1550 nm", 9, false);
                pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.LightGray);

                String bz;
                // Each event adds exactly six cells, matching the six columns. picBoxInfo is
                // indexed by the same event number, so it must hold at least iEventsNumber
                // entries.
                for (int i = 0; i < solaEvent.EventTable.iEventsNumber; i++)
                {
                    // Styles are checked in this order: 0 and 1, then 2, 3 and 10 to 19, then 5,
                    // then 21, then any style with bits set in the upper 16 bits. Any other value
                    // prints "---".
                    if (solaEvent.EventTable.EventsInfo[i].iStyle == 0 || solaEvent.EventTable.EventsInfo[i].iStyle == 1)
                    {   //反射事件
                        bz = GetLanguageCell(310, language, dt);
                    }
                    else if (solaEvent.EventTable.EventsInfo[i].iStyle == 2 ||
                              solaEvent.EventTable.EventsInfo[i].iStyle == 3 ||
                              (solaEvent.EventTable.EventsInfo[i].iStyle > 9) && (solaEvent.EventTable.EventsInfo[i].iStyle < 20))
                    {  //非反射事件
                        bz = GetLanguageCell(311, language, dt);
                    }
                    else if (solaEvent.EventTable.EventsInfo[i].iStyle == 5)
                    {   //光纤终端事件
                        bz = GetLanguageCell(312, language, dt);
                    }
                    else if (solaEvent.EventTable.EventsInfo[i].iStyle == 21)
                    {
                        bz = GetLanguageCell(313, language, dt);
                    }
                    else if ((solaEvent.EventTable.EventsInfo[i].iStyle & 0xFFFF0000) > 0)
                    {   //分路器事件
                        int nums = 1;
                        nums = nums << ((int)(solaEvent.EventTable.EventsInfo[i].iStyle & 0xFFFF0000) >> 16);
                        bz = GetLanguageCell(314, language, dt) + "(1：" + nums + ")";
                    }
                    else
                    {
                        bz = "---";
                    }
                    pdfOperate.setPhrase(bz, 9, true);
                    pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.White);

                    string str1 = " ";   //事件位置 
                    // Positions are shown relative to the launch-fiber position, so the launch
                    // point reads as zero; disPos is in metres.
                    float disPos = solaEvent.EventTable.EventsInfo[i].fEventsPosition - solaEvent.EventTable.fLaunchFiberPosition;
                    if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                    {
                        str1 = disPos.ToString("0.000") + "m";
                    }
                    else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                    {
                        // Metres to miles: divide by 1000 for km, then by 1.609344; 1609.344 m
                        // prints "1.000mi".
                        str1 = (disPos / 1000f / 1.609344).ToString("0.000") + "mi";
                    }
                    else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                    {
                        // Metres to feet through km: 1000 m prints "3280.840ft".
                        str1 = (disPos / 1000f * 3280.839895d).ToString("0.000") + "ft";
                    }
                    else
                    {
                        // Any unit setting other than metres, miles or feet falls back to
                        // kilometres.
                        str1 = (disPos / 1000f).ToString("0.000") + "km";
                    }
                    pdfOperate.setPhrase(str1, 9, false);
                    pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.White);


                    string loss1310 = " ";  //损耗1310
                    // A stored value of exactly zero is printed as "---", so a genuine reading of
                    // 0.000 is indistinguishable from a missing one; the same holds for the three
                    // values below.
                    if (picBoxInfo[i].loss1310 != 0)
                    {
                        loss1310 = picBoxInfo[i].loss1310.ToString("0.000");
                    }
                    else
                    {
                        loss1310 = "---";
                    }
                    pdfOperate.setPhrase(loss1310, 9, false);
                    pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.White);

                    string loss1550 = " ";  //损耗1550
                    if (picBoxInfo[i].loss1550 != 0)
                    {
                        loss1550 = picBoxInfo[i].loss1550.ToString("0.000");
                    }
                    else
                    {
                        loss1550 = "---";
                    }
                    pdfOperate.setPhrase(loss1550, 9, false);
                    pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.White);

                    string reflactionR1310 = " ";  //反射率1310
                    if (picBoxInfo[i].reflact1310 != 0)
                    {
                        reflactionR1310 = picBoxInfo[i].reflact1310.ToString("0.000");
                    }
                    else
                    {
                        reflactionR1310 = "---";
                    }
                    pdfOperate.setPhrase(reflactionR1310, 9, false);
                    pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.White);

                    string reflactionR1550 = " ";  //反射率1550
                    if (picBoxInfo[i].reflact1550 != 0)
                    {
                        reflactionR1550 = picBoxInfo[i].reflact1550.ToString("0.000");
                    }
                    else
                    {
                        reflactionR1550 = "---";
                    }
                    pdfOperate.setPhrase(reflactionR1550, 9, false);
                    pdfOperate.SetPdfCell(table11, 1, 1, 1, 1, BaseColor.White);

                }
                pdfOperate.AddPdfTable(table11, pdfOperate.PageSizeWidth - 72, true, 0);

                PdfPTable table12 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(322, language, dt), 16, true);  //熔接标准
                pdfOperate.AddPdfCell(table12, 2);
                pdfOperate.AddPdfTable(table12, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);

                // Seven columns; some heading cells span two rows or two columns, so the cell
                // counts in each row must still add up to seven or the last row will not be drawn.
                PdfPTable table13 = new PdfPTable(7);
                table13.SetWidths(new float[] { 1.3f, 0.7f, 0.5f, 0.5f, 0.7f, 0.5f, 0.5f });
                pdfOperate.setPhrase(" ", 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 2, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(323, language, dt), 9, true);  //链路标准
                pdfOperate.SetPdfCell(table13, 1, 1, 2, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(324, language, dt), 9, true);  //接头损耗(dB)
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 2, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(325, language, dt), 9, true);  //连接器反射率(dB)
                pdfOperate.SetPdfCell(table13, 1, 1, 2, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(326, language, dt), 9, true);  //连接器损耗(dB)
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 2, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(327, language, dt), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(328, language, dt), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(327, language, dt), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(328, language, dt), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(329, language, dt), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 2, 1, BaseColor.White);
                pdfOperate.setPhrase("1310", 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                // Threshold values use the default ToString, so they print without the fixed three
                // decimals used for measured values.
                pdfOperate.setPhrase(userSettings.linkSetting.linkLosssMin1310.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.linkSetting.linkLossMax1310.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.linkSetting.linkORLMax1310.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                // Length limits are added with the same span arguments as the first header cells,
                // so they cover the rows of both wavelengths.
                pdfOperate.setPhrase(userSettings.linkSetting.linkLengthMin.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 2, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.linkSetting.linkLengthMax.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 2, 1, BaseColor.White);
                pdfOperate.setPhrase("1550", 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.linkSetting.linkLosssMin1550.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.linkSetting.linkLossMax1550.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.linkSetting.linkORLMax1550.ToString(), 9, true);
                pdfOperate.SetPdfCell(table13, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.AddPdfTable(table13, pdfOperate.PageSizeWidth - 72, true, 0);

                PdfPTable table14 = new PdfPTable(1);
                pdfOperate.setPhrase(GetLanguageCell(330, language, dt), 16, true);  //事件标准
                pdfOperate.AddPdfCell(table14, 2);
                pdfOperate.AddPdfTable(table14, pdfOperate.PageSizeWidth - 72, true, 0);
                pdfOperate.AddParagraph(" ", 2);

                // Index 0 of each elementSetting array is printed under 1310 nm and index 1 under
                // 1550 nm; each array needs at least two entries.
                PdfPTable table15 = new PdfPTable(3);
                table15.SetWidths(new float[] { 2, 1, 1 });
                pdfOperate.setPhrase(" ", 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase("1310 nm", 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase("1550 nm", 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.LightGray);
                pdfOperate.setPhrase(GetLanguageCell(331, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.joinLoss[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.joinLoss[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(332, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.connectorLoss[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.connectorLoss[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(333, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.connectorReflect[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.connectorReflect[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(334, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                // Splitter rows run from 1:2 to 1:128 in powers of two, in the same order as their
                // label indices.
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss2[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss2[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(335, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss4[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss4[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(336, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss8[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss8[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(337, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss16[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss16[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(338, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss32[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss32[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(339, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss64[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss64[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(340, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss128[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.splitterLoss128[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(GetLanguageCell(341, language, dt), 9, true);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.spectraReflect[0].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.setPhrase(userSettings.elementSetting.spectraReflect[1].ToString(), 9, false);
                pdfOperate.SetPdfCell(table15, 1, 1, 1, 1, BaseColor.White);
                pdfOperate.AddPdfTable(table15, pdfOperate.PageSizeWidth - 72, true, 0);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            finally
            {
                pdfOperate.CloseDocument();
                pdfOperate.Dispose();
            }
        }
    }
}
