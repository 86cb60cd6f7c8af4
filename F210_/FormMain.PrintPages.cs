/*
 * Draws the pages of a printed fibre-trace report from the PrintDocument page event, one page per
 * call, placing text, rules, images and tables with a y cursor that restarts near the top of each
 * page. PrintConfig picks the layout: each trace in sorList on its own pages, the trace selected
 * in frmWave or its prepared beltarix page images, or several traces per page, either stacked or
 * in a 2 by 2 grid. For each trace it can draw parameter, measurement and fibre blocks, the trace
 * plot, marker readings and an event table that frmEvents builds and that may run over several
 * pages. Values come from the SOR structures and from CalStartAndEndIndex, CalStartAndEndLength,
 * CalChainLoss and CalORL, which leave some of their results in form fields that this code reads.
 * Form fields keep the position in the job between calls, and e.HasMorePages is set when those
 * fields still point at content not yet printed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Printing;

namespace F210_
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Draws one printed page per call. The fields sorCount, Printflag, BeFirst, rowIndex,
        /// first and curBeltarixIndex carry progress from one call to the next, and setting
        /// e.HasMorePages asks for another call. Any early return must leave those fields pointing
        /// at what the next page should draw.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // These resources are disposed when the page ends. e.Graphics belongs to the print
            // controller (under Mono one Graphics serves every page of a printed job), so it is
            // not disposed here.
            using (Pen pen = new Pen(Color.FromArgb(0, 173, 238), 1))
            using (StringFormat stringFormat = new StringFormat())
            using (StringFormat stringFormat0 = new StringFormat())
            using (SolidBrush SolidBrush = new SolidBrush(Color.Black))
            {
            // PageBounds and MarginBounds come in hundredths of an inch. The fixed offsets used
            // throughout, such as 20, 60, 460 and the 71 unit bottom reserve, are in the same page
            // units, so they do not scale with the paper size.
            Graphics g = e.Graphics;
            // Local y cursor. It restarts at 14 on every page; only the counters held in fields
            // survive between pages.
            int yPosTemp = 14;                                 //YÖá¸ß¶È¼ÇÂ¼
            // printFont is reassigned as the page is laid out. It is first the 18 point bold title
            // font, then the 9 point body font, whose measured line height sets most of the row
            // steps below.
            Font printFont = null;
            Font printFont2 = null;
            printFont = new Font("Arial Unicode MS", 18, FontStyle.Bold, GraphicsUnit.Point);
            //Ö»´òÓ¡Report
            stringFormat.Alignment = StringAlignment.Center;
            // With Center alignment the x passed to DrawString is the middle of the text, so
            // drawing at half the page width centres a heading. Near line alignment keeps y as the
            // top edge of the text.
            stringFormat.LineAlignment = StringAlignment.Near;
            #region ´òÓ¡Report
            // s is a scratch string reused for every label. It starts as the localized cell 223
            // text, and several later MeasureString calls measure whatever s holds at that moment
            // only to get a line height.
            string s = GetLanguageCell(223, curLanguage, languageDt);
            // The measurement is bounded by the margin width, so a title wider than the margins
            // wraps, and sizef.Height then counts every wrapped line.
            SizeF sizef = g.MeasureString(s, printFont, e.MarginBounds.Width);
            string tempValue = "";
            float temp = 0;
            // Printflag is true while a trace's event table continues onto a later page. In that
            // case the report title and the trace header blocks are skipped and only table rows
            // are drawn.
            if (!Printflag)
            {
                // The title is drawn 30 below the starting 14, at y 44. On continuation pages this
                // whole block is skipped and content starts at 14.
                yPosTemp += 30;
                //»æÖÆ´òÓ¡±êÌâ
                g.DrawString(s, printFont, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                // The cursor moves by the title height plus 2 and then 8 more. With a 28 unit
                // title, the next block starts at 44 + 30 + 8 = 82.
                yPosTemp += (int)sizef.Height + 2;
                yPosTemp += 8;

            }

            // The 9 point body font uses the constructor's default unit, points. Its height,
            // measured in page units, sets the spacing of the label rows and the table rows.
            printFont = new Font("Arial Unicode MS", 9);
            // Near alignment makes the x given to DrawString the left edge of the text, which the
            // fixed label and value columns rely on.
            stringFormat.Alignment = StringAlignment.Near;
            #region ÏÂÃæ¸ù¾Ý×î¶à»æÖÆSOR_NUM·ùsor»æÖÆ
            // Three layouts follow: one trace per page, the trace currently shown in frmWave, or
            // several traces sharing a page.
            if (!SetConfig.Instance.PrintConfig.bPrintMultiTraces)
            {
                // In this mode every entry of sorList gets its own page or pages, and the field
                // sorCount says which entry this call works on.
                if (SetConfig.Instance.PrintConfig.bPrintAll)//Ã¿ÌõÇúÏß´òÓ¡Ò»Ò³
                {
                    // The list is taken from sorList once per print job, so sorCount keeps
                    // indexing the same order across pages.
                    if (first)
                    {
                        // The dictionary values are copied into a list so traces can be reached by
                        // position through sorCount, in the same order on every call.
                        sorFileList = new List<SOR_STRUCT>(sorList.Values);
                    }
                    // first is cleared here and nothing in this method sets it again, so the
                    // remaining calls of the job keep the list built on the first call.
                    first = false;
                    // Every pass ends in a return or the break at the bottom, so each call prints
                    // at most one trace, or one page of its event table.
                    while (sorCount < sorFileList.Count())
                    {
                        // sor is fetched again on every call for the current trace, including
                        // calls that only continue its event table, because frmEvents rebuilds the
                        // table from it.
                        SORFILE sor = sorFileList[sorCount].sor;
                        // Computes the start and end indices and lengths for this trace. The
                        // fibre-length block below reads eventEndIndex, receiveFiberLength and
                        // injectFiberLength from these calls.
                        CalStartAndEndIndex(sorFileList[sorCount]);
                        // Together with the call above, this also runs on continuation pages and
                        // recomputes the same values for the same trace each time.
                        CalStartAndEndLength(sorFileList[sorCount]);
                        if (!Printflag)
                        {
                            // NUL characters are stripped from the stored file name before it is
                            // fitted and drawn.
                            string fileName = sorFileList[sorCount].sorFileName.Replace("\0", "");               //ÎÄ¼þÃû
                            // rightLen is the x of the right-hand label column and pixLen is a
                            // quarter page. Values go at pixLen and pixLen * 3. For example, a
                            // page width of 850 gives rightLen 405 and pixLen 200, so values sit
                            // at 200 and 600.
                            int rightLen = (int)Math.Ceiling((double)((e.PageBounds.Width - 40) / 2));
                            int pixLen = (int)Math.Ceiling((double)((e.PageBounds.Width - 50) / 4));
                            // printFont2 is the 12 point bold heading font. Headings use
                            // stringFormat0, centred at half the page width, while stringFormat
                            // stays Near for the label and value columns.
                            printFont2 = new Font("Arial Unicode MS", 12, FontStyle.Bold, GraphicsUnit.Point);
                            stringFormat0.Alignment = StringAlignment.Center;
                            // The header blocks come in a fixed order: trace parameters,
                            // measurement conditions, fibre data, trace image and marker readings.
                            // Each is switched by its own PrintConfig flag, and each moves
                            // yPosTemp down by what it drew, so turning one off moves everything
                            // after it up.
                            if (SetConfig.Instance.PrintConfig.bPrintTraceInfo)
                            {
                                //»æÖÆ²ÎÊý
                                g.DrawString(GetLanguageCell(252, curLanguage, languageDt), printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat0);
                                // The measurement reuses s, the report title, only to get a line
                                // height for advancing the cursor.
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height + 2;
                                // Section rules run from x VERTRES to 40 short of the page's right
                                // edge. The event table lines further down use the same span.
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                // From here sizef is one line of the body font, and it is the row
                                // step for every label row in this block.
                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                //¸÷ÏîÐÅÏ¢
                                s = GetLanguageCell(224, curLanguage, languageDt);         //ÎÄ¼þÃû£º
                                tempValue = fileName;
                                temp = g.MeasureString(s, printFont).Width;
                                // Fits the file name into the column width so it does not run into
                                // the right-hand column.
                                tempValue = StrExtension(g, printFont, pixLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                // Each row holds two fields: a label at x 20 with its value at
                                // pixLen, and a label at rightLen with its value at pixLen * 3.
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(227, curLanguage, languageDt);         //²âÊÔÊ±¼ä£º
                                // The stored date stamp is passed to PublicFunction.myGetTime as
                                // its decimal string, and the result's string form is printed
                                // without width fitting.
                                string tempValue0 = PublicFunction.myGetTime((sor.FixedParams.uiDateTimeStamp).ToString()).ToString();
                                float temp0 = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue0, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                // Rows step by one body line plus 1, so with a 14 unit line each
                                // row sits 15 below the one before.
                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(231, curLanguage, languageDt);         //²Ù×÷Ô±£º
                                tempValue = sor.GeneralParams.strOperator;
                                temp = g.MeasureString(s, printFont).Width;
                                // The operator, fibre ID and mainframe ID are fitted to rightLen,
                                // while the file name above was fitted to the narrower pixLen.
                                tempValue = StrExtension(g, printFont, rightLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(228, curLanguage, languageDt);         //ÎÄ¼þ±êÊ¶£º
                                tempValue = sor.GeneralParams.strFiberID;
                                temp = g.MeasureString(s, printFont).Width;
                                tempValue = StrExtension(g, printFont, rightLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(230, curLanguage, languageDt);         //²âÊÔ×°ÖÃ£º
                                tempValue = sor.SupplierParams.strMainframeID;
                                temp = g.MeasureString(s, printFont).Width;
                                tempValue = StrExtension(g, printFont, rightLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(232, curLanguage, languageDt);         //¹âÏËÀàÐÍ£º
                                tempValue = sor.GeneralParams.sFiberType.ToString();
                                // Fibre type codes 651, 652, 653 and 655 are shown by their
                                // localized names. Any other code is printed as its number.
                                switch (sor.GeneralParams.sFiberType)
                                {
                                    case 651:
                                        tempValue = GetLanguageCell(148, curLanguage, languageDt);
                                       break;
                                    case 652:
                                         tempValue = GetLanguageCell(149, curLanguage, languageDt);
                                        break;
                                    case 653:
                                        tempValue = GetLanguageCell(150, curLanguage, languageDt);
                                        break;
                                    case 655:
                                        tempValue = GetLanguageCell(151, curLanguage, languageDt);
                                        break;
                                    default:
                                        tempValue = sor.GeneralParams.sFiberType.ToString();
                                       break;
                                }
                                temp = g.MeasureString(s, printFont).Width;
                                // The name may come back split in two. Index 1 holds the part that
                                // did not fit on the first line.
                                string[] strName = StrExtension1(g, printFont, pixLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(strName[0], printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                                // A second part longer than one character gets its own line under
                                // the first, and the cursor moves down twice. Otherwise it moves
                                // one line.
                                if (strName[1].Length > 1)
                                {
                                    // The continuation line sits 2 less than a full line below the
                                    // first. With a 14 unit line it is drawn 12 lower, and the
                                    // cursor then moves another 15, 27 in all, where a single line
                                    // moves 14.
                                    yPosTemp += (int)sizef.Height - 2;
                                    g.DrawString(strName[1].TrimStart(), printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                                    yPosTemp += (int)sizef.Height + 1;
                                }
                                else
                                {
                                    yPosTemp += (int)sizef.Height;
                                }
                                // The block closes with a rule and a 20 unit gap before the next
                                // heading.
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 20;
                            }
                            // The measurement conditions block prints fixed parameters of the
                            // file, each scaled from its stored integer form to display units.
                            if (SetConfig.Instance.PrintConfig.bPrintMeasCnd)
                            {
                                //»æÖÆ²âÊÔÌõ¼þ
                                g.DrawString(GetLanguageCell(36, curLanguage, languageDt), printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat0);
                                // The heading height is measured on s. Here s holds the cell 232
                                // label when the parameter block ran, or still the cell 223 text
                                // when it was skipped.
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                // sizef is measured again in the body font, so the rows below step
                                // by one body line rather than by the heading height.
                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                s = GetLanguageCell(235, curLanguage, languageDt);     //²¨³¤£º
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                // Stored wavelength is divided by VERTRES before it is printed in
                                // nm.
                                tempValue = (sor.FixedParams.sActualWavelength / VERTRES).ToString() + "nm";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                // The distance unit comes from raw file bytes. "mt" is shortened
                                // to "m" for display; any other unit text is printed as read.
                                string disUint = System.Text.Encoding.Default.GetString(sor.FixedParams.bDistanceUints);
                                if (disUint == "mt")
                                {
                                    disUint = "m";
                                }

                                s = GetLanguageCell(233, curLanguage, languageDt);   //ÎÄ¼þ³¤¶È£º
                                // The acquisition range is also divided by VERTRES, and the unit
                                // text read from the file follows the number with no space.
                                tempValue = (sor.FixedParams.iAcqRangeDis / VERTRES).ToString() + disUint;
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                               
                                // Each row of this block again holds a left and a right field and
                                // steps by one body line plus 1.
                                yPosTemp += (int)sizef.Height + 1;

                                s = GetLanguageCell(234, curLanguage, languageDt);   //Âö¿í£º
                                // Only the first pulse width used is printed.
                                tempValue = sor.FixedParams.sPulseWidthsUsed[0] + "ns";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(238, curLanguage, languageDt);  //²âÊÔÊ±¼ä£º
                                // The average time is divided by VERTRES before
                                // ConvertToLongTimeString turns it into the printed text.
                                tempValue = ConvertToLongTimeString(sor.FixedParams.usAverageTime / VERTRES);
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                        
                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(236, curLanguage, languageDt);  //ÕÛÉäÂÊ£º
                                // The group index is stored times 100000. For example, 146820
                                // prints as 1.468200.
                                tempValue = ((double)sor.FixedParams.iGroupIndex / 100000).ToString("0.000000");
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(237, curLanguage, languageDt);  //·´ÉäÏµÊý£º
                                // The backscatter coefficient is stored in tenths of a dB. For
                                // example, -815 prints as -81.5dB.
                                tempValue = ((double)sor.FixedParams.sBackscatterCoef / 10).ToString() + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(239, curLanguage, languageDt); //¹âÏËÄ©¶ËãÐÖµ£º
                                // Stored in thousandths of a dB. For example, 3000 prints as
                                // 3.000dB.
                                tempValue = ((double)sor.FixedParams.usEndofFiberThreshold / 1000).ToString("0.000") + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(241, curLanguage, languageDt); //·´É䣺
                                // The stored value is negated and scaled from thousandths, then
                                // offset by -14. For example, 26000 gives -26 - 14 = -40.000dB.
                                tempValue = ((double)sor.FixedParams.usReflectanceThreshold / -1000 - 14).ToString("0.000") + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(240, curLanguage, languageDt);  //Ë¥¼õãÐÖµ£º
                                // The loss threshold uses the same thousandths scale as the
                                // end-of-fibre threshold: 200 prints as 0.200dB.
                                tempValue = ((double)sor.FixedParams.usLossThreshold / 1000).ToString("0.000") + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                // As with the parameter block, a rule and a 20 unit gap end this
                                // block.
                                yPosTemp += 20;
                            }
                            // The fibre data block prints a derived length, the chain loss, the
                            // loss per unit length, the key event count and the ORL for this
                            // trace.
                            if (SetConfig.Instance.PrintConfig.bPrintFCInfo)
                            {
                                //»æÖÆ¹âË¿ÐÅÏ¢
                                g.DrawString(GetLanguageCell(48, curLanguage, languageDt), printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat0);
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                // n is the group index as a plain ratio, used in the distance
                                // formula below.
                                double n = sor.FixedParams.iGroupIndex / 100000.0;
                                // eventNum is the key event total from the file header. The last
                                // event, at index eventNum - 1, is taken as the far end for the
                                // computed length.
                                int eventNum = sor.KeyEvents.sKeyEventTotalNum;
                                double attenuation = 0;                 //¹âË¿³¤¶È
                                // With no key events the length stays 0, and the coefficient below
                                // then stays 0 as well.
                                if (eventNum > 0)
                                {
                                    // Converts the last event's propagation time into a length in
                                    // km. Worked example: iDataSpacing[0] = 100000 gives beishu =
                                    // 0.002 and Hz = 500; beishu then becomes 20. A time of 50000
                                    // gives times = 5000. With n = 1.4682 the length is 5000 *
                                    // 299.792458 / (2 * 1.4682 * 500) / 1000, about 1.021 km.
                                    double beishu = 2 * sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);
                                    double Hz = 1 / beishu;
                                    beishu *= Math.Pow(10, 4);
                                    // times is rounded to a whole count before the length is
                                    // computed.
                                    int times = (int)Math.Round(sor.KeyEvents.pKeyEventInfo[eventNum - 1].iEventPropagationTime * 2 / beishu);
                                    double v = 299.792458;
                                    // v is the vacuum speed of light as 299.792458 metres per
                                    // microsecond. Dividing by n gives the speed in the fibre, the
                                    // 2 removes the round trip, and the last division turns metres
                                    // into km.
                                    attenuation = times * v / (2 * n * Hz) / 1000;
                                    // When an end event index is set, the length spans from the
                                    // injection fibre to the receive fibre. Otherwise only the
                                    // injection fibre length is subtracted from the computed
                                    // total.
                                    if (eventEndIndex > 0)//Ñ¡ÔñÁËÐÞÕý
                                    {
                                        // receiveFiberLength and injectFiberLength are the fields
                                        // that CalStartAndEndLength filled for this trace at the
                                        // top of the loop. Their difference replaces the computed
                                        // length entirely.
                                        attenuation = receiveFiberLength - injectFiberLength;
                                    }
                                    else
                                    {
                                        // For example, a computed 1.021 km with a 0.021 km
                                        // injection fibre leaves 1.000 km.
                                        attenuation -= injectFiberLength;
                                    }
                                }
                                // The length is held in km here. Metres multiply by 1000, miles
                                // divide by 1.609344 and feet divide by 3.048E-04 km per foot.
                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    // For example, 1.021 km prints as 1021.000 m, or about 0.634
                                    // mi in the branch below.
                                    tempValue = (attenuation * 1000).ToString("0.000") + " m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    tempValue = (attenuation / 1.609344).ToString("0.000") + " mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    tempValue = (attenuation / 3.048E-04).ToString("0.000") + " ft";
                                }
                                else
                                {
                                    // km itself, and any unit not matched above, prints in km.
                                    tempValue = attenuation.ToString("0.000") + " km";
                                }
                                //¹âË¿³¤¶È£º
                                s = GetLanguageCell(242, curLanguage, languageDt);
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                //ÐÐ³Ì´¥µãËðºÄ£º
                                s = GetLanguageCell(243, curLanguage, languageDt);
                                // The chain loss is taken up to the last key event of this trace.
                                double chainLoss = CalChainLoss(sorFileList[sorCount], sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum - 1);
                                // The chain loss is printed to three decimals in the right-hand
                                // column of the first fibre row.
                                tempValue = chainLoss.ToString("0.000") + " dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                //Ã¿¹«ÀïË¥¼õ£º
                                s = GetLanguageCell(244, curLanguage, languageDt);                
                                double attenuationCoef = 0;
                                // The coefficient is only computed when the chain loss is
                                // positive. A zero or negative loss prints 0.
                                if (chainLoss > 0)
                                {
                                    // Dividing dB by km gives dB/km. For example, 3.0 dB over 12
                                    // km is 0.25 dB/km, which the branches below rescale to the
                                    // configured unit.
                                    attenuationCoef = chainLoss / attenuation;
                                }
                                else
                                {
                                    attenuationCoef = 0;
                                }
                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    tempValue = (attenuationCoef / 1000).ToString("0.000") + " dB/m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    // For example, 0.25 dB/km becomes 0.402 dB/mi.
                                    tempValue = (attenuationCoef * 1.609344).ToString("0.000") + " dB/mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    // 1 kft is 0.3048 km, so dB/km times 0.3048 gives dB/kft.
                                    tempValue = (attenuationCoef * 0.3048).ToString("0.000") + " dB/kft";
                                }
                                else
                                {
                                    tempValue = (attenuationCoef).ToString("0.000") + " dB/km";
                                }
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);
                                  //ÊÂ¼þÊý£º
                                tempValue = sor.KeyEvents.sKeyEventTotalNum.ToString();
                                // The event count comes from the header total sKeyEventTotalNum,
                                // the same value held in eventNum above.
                                s = GetLanguageCell(253, curLanguage, languageDt);
                               temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                //·øÂÊ:
                                tempValue = CalORL(0, sorFileList[sorCount]).ToString("f" + SetConfig.Instance.UnitConfig.DBDecimalNum) + " dB";
                                // The ORL text uses an "f" format with DBDecimalNum decimals, so a
                                // setting of 3 prints a value such as 27.123 dB. The label gets a
                                // colon appended before it is drawn.
                                s = GetLanguageCell(349, curLanguage, languageDt) + ":";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                // No gap follows this rule. The trace block's 30 unit step
                                // supplies it, or the 20 unit step when the trace block is off.
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                            }

                            // The trace heading starts 30 below the cursor, and the plot image
                            // follows 12 below the heading's rule.
                            if (SetConfig.Instance.PrintConfig.bTrace)
                            {
                                //»æÖÆÇúÏß
                                printFont2 = new Font("Arial Unicode MS", 12, FontStyle.Bold);
                                // stringFormat is switched to Center for this heading. It stays
                                // centred until the marker block or the event table sets Near
                                // again.
                                stringFormat.Alignment = StringAlignment.Center;
                                yPosTemp += 30;

                                s = GetLanguageCell(156, curLanguage, languageDt);
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                g.DrawString(s, printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 12;
                                // The trace image is sized to the page width minus 186 by 300
                                // high. The fixed 365 advance after it must stay in step with that
                                // height.
                                g.DrawImage(getImage(sorFileList[sorCount], e.PageBounds.Width - 186, 300), 15, yPosTemp);
                                yPosTemp += 365;
                            }
                            else
                            {
                                // Without the trace image, only a 20 unit gap separates the
                                // earlier blocks from the marker readings or the event table.
                                yPosTemp += 20;
                            }
                            if (SetConfig.Instance.PrintConfig.bMarkInfo)
                            {
                                //»æÖÆ±ê¼ÇÐÅÏ¢
                                SaveOrPrint properties = frmWave.GetProperties();
                                s = GetLanguageCell(44, curLanguage, languageDt);

                                printFont2 = new Font("Arial Unicode MS", 12, FontStyle.Bold);
                                stringFormat.Alignment = StringAlignment.Center;
                                // The heading is drawn with stringFormat, which is centred at this
                                // point, at half the page width.
                                g.DrawString(s, printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                                // sizef still holds the body font measurement from the block
                                // above, so the title height used here is approximate.
                                yPosTemp += (int)sizef.Height + 2;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                printFont = new Font("Arial Unicode MS", 9);
                                // Body text returns to Near alignment so the two marker columns
                                // start exactly at x 60 and x 460.
                                stringFormat.Alignment = StringAlignment.Near;
                                s = GetLanguageCell(245, curLanguage, languageDt);                    //¹âË¿¶Î1£º
                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                // Two fixed columns, the left at x 60 and the right at x 460, hold
                                // the readings for the two marker pairs. Their positions do not
                                // depend on the page width.
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = GetLanguageCell(246, curLanguage, languageDt);                    //¹âË¿¶Î2£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;
                                s = "1-2:";
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = "3-4:";
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                // StrExtension pads or cuts the label to 12 so the value columns
                                // line up.
                                s = string.Format(this.StrExtension(GetLanguageCell(247, curLanguage, languageDt), 12) + "  {0} dB", ""); //ËðºÄ1£º
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = string.Format(this.StrExtension(GetLanguageCell(247, curLanguage, languageDt), 12) + "  {0} dB", "");//ËðºÄ1£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                string strTemp = "";
                                // The distance suffix follows the configured unit and falls back
                                // to km for any other value.
                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    strTemp = "m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    strTemp = "mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    strTemp = "ft";
                                }
                                else
                                {
                                    strTemp = "km";
                                }
                                s = string.Format(this.StrExtension(GetLanguageCell(248, curLanguage, languageDt), 12) +
                                        "  {0} " + strTemp, "");       //¾àÀë1£º
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = string.Format(this.StrExtension(GetLanguageCell(248, curLanguage, languageDt), 12) +
                                        "  {0} " + strTemp, "");       //¾àÀë1£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    strTemp = "m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    strTemp = "mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    // The coefficient unit is kft for feet, while the distance
                                    // line above uses ft.
                                    strTemp = "kft";
                                }
                                else
                                {
                                    strTemp = "km";
                                }
                                s = string.Format(this.StrExtension(GetLanguageCell(249, curLanguage, languageDt), 12) +
                                            "  {0} dB/" + strTemp, ""); //Ë¥¼õÏµÊý1£º
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = string.Format(this.StrExtension(GetLanguageCell(249, curLanguage, languageDt), 12) +
                                            "  {0} dB/" + strTemp, ""); //Ë¥¼õÏµÊý1£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;
                                // The marker block ends with 25 units of space on top of the usual
                                // row step.
                                yPosTemp += 25;
                            }
                        }
                        #region ´òÓ¡ÊÂ¼þÁÐ±í
                        // The event table always starts on a fresh page. The header pages and the
                        // table pages share this handler through Printflag.
                        if (SetConfig.Instance.PrintConfig.bEventList)
                        {
                            if (!Printflag)
                            {
                                // Forces the check below to fail. Bottom minus (Bottom - 70) is
                                // 70, which is less than 71, so the page ends here. The next call
                                // arrives with Printflag set and begins the table at the top of a
                                // new page.
                                yPosTemp = e.PageBounds.Bottom - 70;
                                Printflag = true;
                            }
                            // 71 units at the bottom are kept free. When less than that remains,
                            // the page is closed and the same trace continues on the next call.
                            if ((e.PageBounds.Bottom - yPosTemp) < 71)
                            {
                                e.HasMorePages = true;
                                return;
                            }
                            //»æÖÆÊÂ¼þÁÐ±í
                            Font titleFont1 = new Font("Arial Unicode MS", 12, FontStyle.Bold);
                            stringFormat.Alignment = StringAlignment.Center;
                            // The table title is drawn only on the first page of a trace's table.
                            // Continuation pages get a small gap and the column header only.
                            if (BeFirst)
                            {
                                // On the first table page of a trace, the title starts 32 below
                                // the cursor. That page began at 14 with the report title skipped,
                                // so the title sits at y 46.
                                yPosTemp += 32;
                                //»æÖÆÊÂ¼þ±í¸ñ±êÌâ
                                s = GetLanguageCell(92, curLanguage, languageDt);
                                g.DrawString(s, titleFont1, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                                sizef = e.Graphics.MeasureString(s, titleFont1, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                // The cursor then moves down by VERTRES before the table's top
                                // line is drawn.
                                yPosTemp += VERTRES;

                                BeFirst = false;
                            }
                            else
                            {
                                // Continuation pages leave 18 units above the column header, so it
                                // starts at y 32.
                                yPosTemp += 18;
                            }
                            g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);//±í¸ñÉÏºáÏß
                            yPosTemp += 2;

                            printFont = new Font("Arial Unicode MS", 9);
                            stringFormat.Alignment = StringAlignment.Near;
                            // This single body line sets the header band and all row heights. On a
                            // continuation page s still holds the cell 223 text; on the first
                            // table page it holds the cell 92 title.
                            sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                            // The table is rebuilt from the current trace on every page, and
                            // rowIndex picks up where the previous page stopped.
                            frmEvents.LoadEventListPrint(sor);      //ÉèÖÃÊÂ¼þÁÐ±í£¬ÒÔ±ãÏÂÒ»Ò³»ò¶à¸öheader¼ÇÂ¼»æÖÆÊ±¿ÉÒÔ»ñµÃ´ÓSORÖÐ²ßÂÔÖÐ»ñµÃÊÂ¼þ±í
                            // The returned DataTable's column names become the header captions.
                            // Its rows, read from rowIndex on, fill the table.
                            DataTable table = frmEvents.GetEventListDataPrint();

                            // The integer width is divided by the column count before it becomes
                            // float, so the fraction is dropped. For example, 800 / 7 gives 114.
                            float dx = (e.PageBounds.Width - 50) / table.Columns.Count;  //±í¸ñ¸ñ×Ó¿í¶È
                            // The shaded header band is two body lines high, matching the vertical
                            // lines drawn below.
                            g.FillRectangle(System.Drawing.Brushes.LightGray, 10.5f, (float)yPosTemp - 1.2f, e.PageBounds.Width - 50.5f, sizef.Height * 2);
                            #region »­±í¸ñ²Ù×÷
                            //»­±í¸ñ
                            for (int i = 0; i < table.Columns.Count; i++)
                            {
                                // Each caption is centred in its cell: x is the cell's left edge
                                // plus half the unused width. A 40 unit caption in a 114 unit cell
                                // starts 37 in.
                                s = table.Columns[i].ColumnName;
                                SizeF tempsizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                float posx = VERTRES + i * dx;
                                g.DrawString(s, printFont, SolidBrush, posx + (dx - tempsizef.Width) * 0.5f, (float)yPosTemp, stringFormat);
                            }
                            // One extra pass draws the closing border at the right margin instead
                            // of at VERTRES + Count * dx.
                            for (int i = 0; i < table.Columns.Count + 1; i++)
                            {
                                float posX = VERTRES + i * dx;
                                if (i == table.Columns.Count)
                                {
                                    g.DrawLine(pen, e.PageBounds.Width - 40, yPosTemp - 2, e.PageBounds.Width - 40, yPosTemp + sizef.Height * 2);
                                }
                                else
                                {
                                    // The inner and left verticals at VERTRES + i * dx run from 2
                                    // above the shaded band down to its bottom.
                                    g.DrawLine(pen, posX, yPosTemp - 2, posX, yPosTemp + sizef.Height * 2);
                                }
                            }

                            // The cast binds before the multiplication, so a 14.6 unit line gives
                            // (int)14.6 * 2 = 28.
                            yPosTemp += (int)sizef.Height * 2;
                            g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                            // Rows start one unit under the header's bottom rule.
                            yPosTemp++;
                            //»­ÄÚÈÝ
                            if ((e.PageBounds.Bottom - yPosTemp) < 71)
                            {
                                // When the header uses up the page, the call ends before any row
                                // is drawn. rowIndex is unchanged, so the next page draws the
                                // header again and starts with the same row.
                                e.HasMorePages = true;
                                return;
                            }
                            // Rows are drawn from rowIndex on, so a continued table picks up at
                            // the first row not yet printed.
                            while (rowIndex < table.Rows.Count)
                            {
                                for (int i = 0; i < table.Columns.Count + 1; i++)
                                {
                                    if (i != table.Columns.Count)
                                    {
                                        tempValue = table.Columns[i].ColumnName;

                                        // An empty cell is replaced by a space before measuring
                                        // and drawing.
                                        if (table.Rows[rowIndex][i].ToString() == "")
                                        {
                                            s = " ";
                                        }
                                        else
                                        {
                                            s = table.Rows[rowIndex][i].ToString();
                                        }

                                        // Each cell is measured on its own, both to centre it and
                                        // to set the height of its left border.
                                        SizeF tempsizef = g.MeasureString(s, printFont, e.MarginBounds.Width);
                                        float posX = VERTRES + i * dx;
                                        // Cell text that contains ".png" is a file name under
                                        // strPrintPath. It is drawn as a 50 by 18 image instead of
                                        // text.
                                        if (s.IndexOf(".png") > -1)
                                        {
                                            // Image cells are placed at 35 + i * dx with a fixed
                                            // 50 by 18 size, not centred like text. The file is
                                            // loaded through GetImage from a path under
                                            // strPrintPath.
                                            g.DrawImage(GetImage(strPrintPath + s), 35 + i * dx, yPosTemp + 2, 50, 18);
                                        }
                                        else
                                        {
                                            // Text is centred in its cell in the same way as the
                                            // captions and is drawn 2 below the row top.
                                            g.DrawString(s, printFont, SolidBrush, VERTRES + i * dx + (dx - tempsizef.Width) * 0.5f, (float)yPosTemp + 2, stringFormat);
                                        }

                                        // A cell's left border reaches from 1 above the row to 3
                                        // past the measured text.
                                        g.DrawLine(pen, posX, yPosTemp - 1, posX, yPosTemp + tempsizef.Height + 3);
                                    }
                                    else
                                    {
                                        // The extra pass draws the right border at Width - 40. It
                                        // uses the body line height because no cell is measured
                                        // there.
                                        g.DrawLine(pen, e.PageBounds.Width - 40, yPosTemp - 1, e.PageBounds.Width - 40, yPosTemp + sizef.Height + 3);
                                    }
                                }
                                // Rows advance by one body line plus 3, and a rule closes each
                                // row.
                                yPosTemp += (int)sizef.Height + 3;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                // rowIndex is advanced before the return, so the row just drawn is
                                // not repeated on the next page, which goes on with this trace's table.
                                if ((e.PageBounds.Bottom - yPosTemp) < 71 && rowIndex + 1 < table.Rows.Count)
                                {

                                    e.HasMorePages = true;
                                    rowIndex++;
                                    return;
                                }
                                // When the last row lands low on the page, the page-break check
                                // above is not taken. The loop ends here and the trace is
                                // completed on this page.
                                rowIndex++;
                            }
                            #endregion
                        }
                        #endregion
                        // This trace is done. The per-trace state is reset so the next trace
                        // starts with its headers and a fresh table.
                        sorCount++;
                        BeFirst = true;
                        Printflag = false;
                        rowIndex = 0;
                        // Another page is requested only while traces remain. The break then ends
                        // this call, so each trace begins on its own page.
                        if ((sorCount) < sorFileList.Count())
                        {
                            e.HasMorePages = true;
                        }
                        break;
                    }
                    // Recomputes the indices and lengths for the trace shown in frmWave, since the
                    // loop above left them set for the last printed trace.
                    CalStartAndEndIndex(sorList[frmWave.sorName]); 
                    // CalStartAndEndLength runs again as well, so the length fields match
                    // frmWave's trace rather than the one just printed.
                    CalStartAndEndLength(sorList[frmWave.sorName]);
                }
                else
                {

                    // A file with more than one beltarix file name is printed from prepared page
                    // images, one image per call, numbered from 1.
                    if (sorList[frmWave.sorName].isBeltarixFile && sorList[frmWave.sorName].beltarixFileName.Count() > 1)
                    {
                        // innpPdfPage is the number of prepared page images, and curBeltarixIndex
                        // counts those already printed, so the loop body runs at most once per
                        // call.
                        while (curBeltarixIndex < innpPdfPage)
                        {
                            // Drawn at the page's size in hundredths of an inch (ConvertPDF2Image
                            // renders 200 pixels an inch, which the saved file does not keep under
                            // Mono), and released so the next job can write the file again.
                            using (Image pageImage = Image.FromFile(proPath + "LastBeltarixPdf" + (curBeltarixIndex + 1).ToString() + ".Png"))
                            {
                                // For example, an image 1700 by 2200 pixels is drawn 850 by 1100
                                // units, starting 14 units down at the left edge.
                                g.DrawImage(pageImage, 0, 14, pageImage.Width / 2f, pageImage.Height / 2f);
                            }
                            curBeltarixIndex++;
                            // Another page is requested only while images remain; after the last
                            // image the job ends.
                            if (curBeltarixIndex < innpPdfPage)
                            {
                                e.HasMorePages = true;
                            }
                            // One image per page. curBeltarixIndex keeps the position between calls.
                            break;
                        }
                    }
                    else
                    {

                        // Same layout as the per-trace branch, but for the trace currently
                        // selected in frmWave.
                        SORFILE sor = sorList[frmWave.sorName].sor;
                        // The file name is read on every call, though only the parameter block
                        // uses it.
                        string fileName = sorList[frmWave.sorName].sorFileName.Replace("\0", "");               //ÎÄ¼þÃû
                        // No CalStartAndEndIndex or CalStartAndEndLength call precedes this block.
                        // The fibre length below therefore uses whatever eventEndIndex,
                        // receiveFiberLength and injectFiberLength last held.
                        if (!Printflag)
                        {
                            // The columns match the per-trace branch: labels at 20 and rightLen,
                            // values at pixLen and pixLen * 3.
                            int rightLen = (int)Math.Ceiling((double)((e.PageBounds.Width - 40) / 2));
                            int pixLen = (int)Math.Ceiling((double)((e.PageBounds.Width - 50) / 4));
                            printFont2 = new Font("Arial Unicode MS", 12, FontStyle.Bold, GraphicsUnit.Point);
                            stringFormat0.Alignment = StringAlignment.Center;
                            if (SetConfig.Instance.PrintConfig.bPrintTraceInfo)
                            {
                                //»æÖÆ²ÎÊý
                                g.DrawString(GetLanguageCell(252, curLanguage, languageDt), printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat0);
                                // Nothing earlier in this branch changes s, so the heading height
                                // here is measured on the cell 223 text.
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height + 2;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                //¸÷ÏîÐÅÏ¢
                                s = GetLanguageCell(224, curLanguage, languageDt);         //ÎÄ¼þÃû£º
                                tempValue = fileName;
                                temp = g.MeasureString(s, printFont).Width;
                                tempValue = StrExtension(g, printFont, pixLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(227, curLanguage, languageDt);         //²âÊÔÊ±¼ä£º
                                string tempValue0 = PublicFunction.myGetTime((sor.FixedParams.uiDateTimeStamp).ToString()).ToString();
                                float temp0 = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue0, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(231, curLanguage, languageDt);         //²Ù×÷Ô±£º
                                tempValue = sor.GeneralParams.strOperator;
                                temp = g.MeasureString(s, printFont).Width;
                                tempValue = StrExtension(g, printFont, rightLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(228, curLanguage, languageDt);         //ÎÄ¼þ±êÊ¶£º
                                tempValue = sor.GeneralParams.strFiberID;
                                temp = g.MeasureString(s, printFont).Width;
                                tempValue = StrExtension(g, printFont, rightLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(230, curLanguage, languageDt);         //²âÊÔ×°ÖÃ£º
                                tempValue = sor.SupplierParams.strMainframeID;
                                temp = g.MeasureString(s, printFont).Width;
                                tempValue = StrExtension(g, printFont, rightLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(232, curLanguage, languageDt);         //¹âÏËÀàÐÍ£º
                                tempValue = sor.GeneralParams.sFiberType.ToString();
                                // Fibre type codes map to the same localized names as in the
                                // per-trace branch, and any other code is printed as its number.
                                switch (sor.GeneralParams.sFiberType)
                                {
                                     case 651:
                                         tempValue = GetLanguageCell(148, curLanguage, languageDt);
                                        break;
                                     case 652:
                                         tempValue = GetLanguageCell(149, curLanguage, languageDt);
                                        break;
                                     case 653:
                                         tempValue = GetLanguageCell(150, curLanguage, languageDt);
                                         break;
                                     case 655:
                                        tempValue = GetLanguageCell(151, curLanguage, languageDt);
                                        break;
                                     default:
                                        tempValue = sor.GeneralParams.sFiberType.ToString();
                                        break;
                                }
                                temp = g.MeasureString(s, printFont).Width;
                                string[] strName = StrExtension1(g, printFont, pixLen, tempValue);
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(strName[0], printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                                if (strName[1].Length > 1)
                                {
                                    yPosTemp += (int)sizef.Height - 2;
                                    g.DrawString(strName[1].TrimStart(), printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                                    yPosTemp += (int)sizef.Height + 1;
                                }
                                else
                                {
                                    yPosTemp += (int)sizef.Height;
                                }
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 20;
                            }

                            if (SetConfig.Instance.PrintConfig.bPrintMeasCnd)
                            {
                                //»æÖÆ²âÊÔÌõ¼þ
                                g.DrawString(GetLanguageCell(36, curLanguage, languageDt), printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat0);
                                // Only the height of s matters here. It holds the cell 232 label
                                // when the parameter block ran, otherwise still the cell 223 text.
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                s = GetLanguageCell(235, curLanguage, languageDt);     //²¨³¤£º
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                tempValue = (sor.FixedParams.sActualWavelength / VERTRES).ToString() + "nm";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                string disUint = System.Text.Encoding.Default.GetString(sor.FixedParams.bDistanceUints);
                                if (disUint == "mt")
                                {
                                    disUint = "m";
                                }
                                s = GetLanguageCell(233, curLanguage, languageDt);   //ÎÄ¼þ³¤¶È£º
                                tempValue = (sor.FixedParams.iAcqRangeDis / VERTRES).ToString() + disUint;
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(234, curLanguage, languageDt);   //Âö¿í£º
                                tempValue = sor.FixedParams.sPulseWidthsUsed[0] + "ns";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(238, curLanguage, languageDt);  //²âÊÔÊ±¼ä£º
                                tempValue = ConvertToLongTimeString(sor.FixedParams.usAverageTime / VERTRES);
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(236, curLanguage, languageDt);  //ÕÛÉäÂÊ£º
                                tempValue = ((double)sor.FixedParams.iGroupIndex / 100000).ToString("0.000000");
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(237, curLanguage, languageDt);  //·´ÉäÏµÊý£º
                                tempValue = ((double)sor.FixedParams.sBackscatterCoef / 10).ToString() + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(239, curLanguage, languageDt); //¹âÏËÄ©¶ËãÐÖµ£º
                                tempValue = ((double)sor.FixedParams.usEndofFiberThreshold / 1000).ToString("0.000") + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(241, curLanguage, languageDt); //·´É䣺
                                // The conversion is the same as in the per-trace branch; for
                                // example, 20000 gives -20 - 14 = -34.000dB.
                                tempValue = ((double)sor.FixedParams.usReflectanceThreshold / -1000 - 14).ToString("0.000") + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(240, curLanguage, languageDt);  //Ë¥¼õãÐÖµ£º
                                tempValue = ((double)sor.FixedParams.usLossThreshold / 1000).ToString("0.000") + "dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 20;
                            }
                            if (SetConfig.Instance.PrintConfig.bPrintFCInfo)
                            {
                                ////»æÖÆ¹âË¿ÐÅÏ¢
                                g.DrawString(GetLanguageCell(48, curLanguage, languageDt), printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat0);
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                // The length is derived from the last key event exactly as in the
                                // per-trace branch, then corrected with the length fields.
                                double n = sor.FixedParams.iGroupIndex / 100000.0;
                                int eventNum = sor.KeyEvents.sKeyEventTotalNum;
                                double attenuation = 0;
                                if (eventNum > 0)
                                {
                                    double beishu = 2 * sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);
                                    double Hz = 1 / beishu;
                                    beishu *= Math.Pow(10, 4);
                                    int times = (int)Math.Round(sor.KeyEvents.pKeyEventInfo[eventNum - 1].iEventPropagationTime * 2 / beishu);
                                    double v = 299.792458;
                                    attenuation = times * v / (2 * n * Hz) / 1000;
                                    if (eventEndIndex > 0)//Ñ¡ÔñÁËÐÞÕý
                                    {
                                        attenuation = receiveFiberLength - injectFiberLength;
                                    }
                                    else
                                    {
                                        attenuation -= injectFiberLength;
                                    }
                                }
                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    tempValue = (attenuation * 1000).ToString("0.000") + " m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    tempValue = (attenuation / 1.609344).ToString("0.000") + " mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    tempValue = (attenuation / 3.048E-04).ToString("0.000") + " ft";
                                }
                                else
                                {
                                    tempValue = attenuation.ToString("0.000") + " km";
                                }
                                s = GetLanguageCell(242, curLanguage, languageDt);//¹âË¿³¤¶È£º
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);

                                s = GetLanguageCell(243, curLanguage, languageDt);  //ÐÐ³Ì´¥µãËðºÄ£º
                                // chainLoss and spanOrl here are class state, unlike the per-trace
                                // branch, which computes them from the trace.
                                tempValue = chainLoss.ToString("0.000") + " dB";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);

                                yPosTemp += (int)sizef.Height + 1;
                                s = GetLanguageCell(244, curLanguage, languageDt);	//Ã¿¹«ÀïË¥¼õ£º
                                double attenuationCoef = 0;
                                // As in the per-trace branch, a zero loss (no key events) prints 0.
                                if (chainLoss > 0)
                                {
                                    // For example, a chainLoss of 3.0 dB over 12 km gives 0.250
                                    // dB/km.
                                    attenuationCoef = chainLoss / attenuation;
                                }
                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    tempValue = (attenuationCoef / 1000).ToString("0.000") + " dB/m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    tempValue = (attenuationCoef * 1.609344).ToString("0.000") + " dB/mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    // For example, 0.25 dB/km times 0.3048 is 0.0762, printed as
                                    // 0.076 dB/kft.
                                    tempValue = (attenuationCoef * 0.3048).ToString("0.000") + " dB/kft";
                                }
                                else
                                {
                                    tempValue = (attenuationCoef).ToString("0.000") + " dB/km";
                                }
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);
                                //ÊÂ¼þÊý£º
                                tempValue = sor.KeyEvents.sKeyEventTotalNum.ToString();
                                s = GetLanguageCell(253, curLanguage, languageDt);
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, rightLen, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen * 3, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                //·øÂÊ:
                                tempValue = spanOrl.ToString("f" + SetConfig.Instance.UnitConfig.DBDecimalNum) + " dB";
                                s = GetLanguageCell(349, curLanguage, languageDt) + ":";
                                temp = g.MeasureString(s, printFont).Width;
                                g.DrawString(s, printFont, SolidBrush, 20, yPosTemp, stringFormat);
                                g.DrawString(tempValue, printFont, SolidBrush, pixLen, yPosTemp, stringFormat);


                                yPosTemp += (int)sizef.Height + 1;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                            }
                            if (SetConfig.Instance.PrintConfig.bTrace)
                            {
                                //»æÖÆÇúÏß
                                printFont2 = new Font("Arial Unicode MS", 12, FontStyle.Bold);
                                stringFormat.Alignment = StringAlignment.Center;
                                yPosTemp += 30;

                                s = GetLanguageCell(156, curLanguage, languageDt);
                                sizef = e.Graphics.MeasureString(s, printFont2, e.MarginBounds.Width);
                                g.DrawString(s, printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 12;
                                // Draws the current trace image from frmWave rather than from a
                                // given trace.
                                g.DrawImage(getImage(e.PageBounds.Width - 186, 300), 15, yPosTemp);
                                yPosTemp += 365;

                            }
                            else
                            {
                                yPosTemp += 20;
                            }
                            if (SetConfig.Instance.PrintConfig.bMarkInfo)
                            {
                                //»æÖÆ±ê¼ÇÐÅÏ¢
                                SaveOrPrint properties = frmWave.GetProperties();
                                s = GetLanguageCell(44, curLanguage, languageDt); //±ê¼ÇÐÅÏ¢

                                printFont2 = new Font("Arial Unicode MS", 12, FontStyle.Bold);
                                stringFormat.Alignment = StringAlignment.Center;
                                g.DrawString(s, printFont2, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 2;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += 4;

                                printFont = new Font("Arial Unicode MS", 9);
                                stringFormat.Alignment = StringAlignment.Near;
                                s = GetLanguageCell(245, curLanguage, languageDt);                    //¹âË¿¶Î1£º
                                sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = GetLanguageCell(246, curLanguage, languageDt);                    //¹âË¿¶Î2£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;
                                s = "1-2:";
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = "3-4:";
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                // Marker readings come from frmWave's current marker properties.
                                s = string.Format(this.StrExtension(GetLanguageCell(247, curLanguage, languageDt), 12) + "  {0} dB", properties.Loss12); //ËðºÄ1£º
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = string.Format(this.StrExtension(GetLanguageCell(247, curLanguage, languageDt), 12) + "  {0} dB", properties.Loss23);//ËðºÄ1£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;

                                string strTemp = "";
                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    strTemp = "m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    strTemp = "mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    strTemp = "ft";
                                }
                                else
                                {
                                    strTemp = "km";
                                }
                                // The {0} placeholder takes the property's default string form, so
                                // the printed digits are whatever the property holds.
                                s = string.Format(this.StrExtension(GetLanguageCell(248, curLanguage, languageDt), 12) +
                                        "  {0} " + strTemp, properties.Distance12);       //¾àÀë1£º
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = string.Format(this.StrExtension(GetLanguageCell(248, curLanguage, languageDt), 12) +
                                        "  {0} " + strTemp, properties.Distance23);       //¾àÀë1£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;


                                if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                                {
                                    strTemp = "m";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
                                {
                                    strTemp = "mi";
                                }
                                else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                                {
                                    // The coefficient row uses kft for feet, the same unit the
                                    // fibre block uses for dB per length.
                                    strTemp = "kft";
                                }
                                else
                                {
                                    strTemp = "km";
                                }
                                s = string.Format(this.StrExtension(GetLanguageCell(249, curLanguage, languageDt), 12) +
                                            "  {0} dB/" + strTemp, properties.AttenuationFactor12); //Ë¥¼õÏµÊý1£º
                                g.DrawString(s, printFont, SolidBrush, 60, yPosTemp, stringFormat);

                                s = string.Format(this.StrExtension(GetLanguageCell(249, curLanguage, languageDt), 12) +
                                            "  {0} dB/" + strTemp, properties.AttenuationFactor23); //Ë¥¼õÏµÊý1£º
                                g.DrawString(s, printFont, SolidBrush, 460, yPosTemp, stringFormat);
                                yPosTemp += (int)sizef.Height + 1;
                                // As in the per-trace branch, 25 extra units follow the marker
                                // rows.
                                yPosTemp += 25;
                            }
                        }
                        #region ´òÓ¡ÊÂ¼þÁÐ±í
                        // The event table in this branch pages the same way as in the per-trace
                        // branch, driven by Printflag, BeFirst and rowIndex.
                        if (SetConfig.Instance.PrintConfig.bEventList)
                        {
                            if (!Printflag)
                            {
                                yPosTemp = e.PageBounds.Bottom - 70;
                                Printflag = true;
                            }
                            // On the first call of a job in this branch, this return pushes the
                            // table onto the page after the header blocks and leaves Printflag
                            // true for the next call.
                            if ((e.PageBounds.Bottom - yPosTemp) < 71)
                            {
                                e.HasMorePages = true;
                                return;
                            }
                            //»æÖÆÊÂ¼þÁÐ±í
                            Font titleFont1 = new Font("Arial Unicode MS", 12, FontStyle.Bold);
                            stringFormat.Alignment = StringAlignment.Center;
                            if (BeFirst)
                            {
                                yPosTemp += 32;
                                //»æÖÆÊÂ¼þ±í¸ñ±êÌâ
                                s = GetLanguageCell(92, curLanguage, languageDt);
                                g.DrawString(s, titleFont1, SolidBrush, (float)((e.PageBounds.Width) / 2), (float)yPosTemp, stringFormat);
                                sizef = e.Graphics.MeasureString(s, titleFont1, e.MarginBounds.Width);
                                yPosTemp += (int)sizef.Height;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                yPosTemp += VERTRES;

                                BeFirst = false;
                            }
                            else
                            {
                                yPosTemp += 18;
                            }
                            g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);//±í¸ñÉÏºáÏß
                            yPosTemp += 2;

                            printFont = new Font("Arial Unicode MS", 9);
                            stringFormat.Alignment = StringAlignment.Near;
                            sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                            // The table is loaded from the selected trace on every table page, and
                            // rowIndex carries the row position between pages.
                            frmEvents.LoadEventListPrint(sor);      //ÉèÖÃÊÂ¼þÁÐ±í£¬ÒÔ±ãÏÂÒ»Ò³»ò¶à¸öheader¼ÇÂ¼»æÖÆÊ±¿ÉÒÔ»ñµÃ´ÓSORÖÐ²ßÂÔÖÐ»ñµÃÊÂ¼þ±í
                            DataTable table = frmEvents.GetEventListDataPrint();

                            // For example, a page 850 wide with 8 columns gives dx = 800 / 8 =
                            // 100.
                            float dx = (e.PageBounds.Width - 50) / table.Columns.Count;  //±í¸ñ¸ñ×Ó¿í¶È
                            g.FillRectangle(System.Drawing.Brushes.LightGray, 10.5f, (float)yPosTemp - 1.2f, e.PageBounds.Width - 50.5f, sizef.Height * 2);
                            #region »­±í¸ñ²Ù×÷
                            //»­±í¸ñ
                            for (int i = 0; i < table.Columns.Count; i++)
                            {
                                s = table.Columns[i].ColumnName;
                                SizeF tempsizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                                float posx = VERTRES + i * dx;
                                g.DrawString(s, printFont, SolidBrush, posx + (dx - tempsizef.Width) * 0.5f, (float)yPosTemp, stringFormat);
                            }
                            for (int i = 0; i < table.Columns.Count + 1; i++)
                            {
                                float posX = VERTRES + i * dx;
                                if (i == table.Columns.Count)
                                {
                                    g.DrawLine(pen, e.PageBounds.Width - 40, yPosTemp - 2, e.PageBounds.Width - 40, yPosTemp + sizef.Height * 2);
                                }
                                else
                                {
                                    g.DrawLine(pen, posX, yPosTemp - 2, posX, yPosTemp + sizef.Height * 2);
                                }
                            }

                            yPosTemp += (int)sizef.Height * 2;
                            g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                            yPosTemp++;
                            //»­ÄÚÈÝ
                            if ((e.PageBounds.Bottom - yPosTemp) < 71)
                            {
                                // As in the per-trace branch, a header that fills the page ends
                                // the call before any row and leaves rowIndex where it was.
                                e.HasMorePages = true;
                                return;
                            }
                            while (rowIndex < table.Rows.Count)
                            {
                                for (int i = 0; i < table.Columns.Count + 1; i++)
                                {
                                    if (i != table.Columns.Count)
                                    {
                                        tempValue = table.Columns[i].ColumnName;
                                        // Here the cell text is measured and drawn as it is; empty
                                        // cells are not replaced with a space.
                                        s = table.Rows[rowIndex][i].ToString();
                                        SizeF tempsizef = g.MeasureString(s, printFont, e.MarginBounds.Width);
                                        float posX = VERTRES + i * dx;
                                        if (s.IndexOf(".png") > -1)
                                        {
                                            g.DrawImage(GetImage(strPrintPath + s), 35 + i * dx, yPosTemp + 2, 50, 18);
                                        }
                                        else
                                        {
                                            g.DrawString(s, printFont, SolidBrush, VERTRES + i * dx + (dx - tempsizef.Width) * 0.5f, (float)yPosTemp + 2, stringFormat);
                                        }

                                        g.DrawLine(pen, posX, yPosTemp - 1, posX, yPosTemp + tempsizef.Height + 3);
                                    }
                                    else
                                    {
                                        g.DrawLine(pen, e.PageBounds.Width - 40, yPosTemp - 1, e.PageBounds.Width - 40, yPosTemp + sizef.Height + 3);
                                    }
                                }
                                yPosTemp += (int)sizef.Height + 3;
                                g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - 40, yPosTemp);
                                // When a row reaches the 71 unit reserve, the counter moves past
                                // it and break leaves the loop. Nothing follows in this branch, so
                                // the call then ends with HasMorePages set.
                                if ((e.PageBounds.Bottom - yPosTemp) < 71)
                                {

                                    e.HasMorePages = true;
                                    rowIndex++;
                                    break;
                                }
                                rowIndex++;
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // Several traces share each page from here on.
                string lang = "English";
                // lang takes the current language, and the cell lookups in these layouts pass lang
                // where the other layouts pass curLanguage.
                lang = curLanguage;
                // lenrightside spaces the four columns of each result block: labels at x and x +
                // 324, values at x + 162 and x + 510.3 (162 * 3.15).
                int lenrightside = 162;
                // The list is rebuilt only at the start of the job. A continuation page keeps the
                // list and sorCount.
                if (!Printflag)
                {
                    sorFileList = new List<SOR_STRUCT>(sorList.Values);
                }
                // With bPrintWaveNum set, traces are stacked down the page with one full-width
                // plot each. Otherwise four traces share each page in a grid.
                if (SetConfig.Instance.PrintConfig.bPrintWaveNum)
                {
                    // Centres a plot 627 wide. The axis images sit to its left and below it.
                    int x = (e.PageBounds.Width - 627) / 2;
                    // sorCount itself is the loop variable, so the next unprinted trace is
                    // remembered between calls.
                    for (; sorCount < sorFileList.Count; sorCount++)
                    {
                        // Only CalStartAndEndIndex runs here. The START and END search below uses
                        // its own locals, which hide the eventEndIndex field inside their block.
                        CalStartAndEndIndex(sorFileList[sorCount]);
                        double n = sorFileList[sorCount].sor.FixedParams.iGroupIndex / 100000.0;
                        int eventNum = sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum;
                        // beishu and Hz come from the first data spacing value before any event is
                        // examined, so they are computed even for a trace with no key events.
                        double beishu = 2 * sorFileList[sorCount].sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);
                        double Hz = 1 / beishu;
                        beishu *= Math.Pow(10, 4);
                        int times = 0;
                        double v = 299.792458;
                        double attenuation = 0;
                        // These dash texts are starting values. The unit branch below replaces
                        // both of them before anything is drawn.
                        string strdistance = "- - -";
                        string strfiberAttenuationCoef = "- - -";
                        if (eventNum > 0)
                        {
                            // eventBeginIndex starts at 0, so without a START comment the span is
                            // measured from the first key event.
                            int eventBeginIndex = 0;
                            int eventEndIndex = 0;
                            // Uses the last events whose comments contain START and END. When none
                            // is found, index 0 is used for the start.
                            for (int i = 0; i < sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum; i++)
                            {
                                if (sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("START") > -1)
                                {
                                    eventBeginIndex = i;
                                }
                                if (sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("END") > -1)
                                {
                                    eventEndIndex = i;
                                }
                            }
                            // The span is END minus START. Without an END mark it runs from START
                            // to the last event. Each time is rounded separately before
                            // subtracting.
                            if (eventEndIndex > 0)
                            {
                                // For example, with beishu 20, an END time of 51000 and a START
                                // time of 1000 give 5100 - 100 = 5000 counts.
                                times = (int)Math.Round(sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventEndIndex].iEventPropagationTime * 2 / beishu) - (int)Math.Round(sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventBeginIndex].iEventPropagationTime * 2 / beishu);
                            }
                            else
                            {
                                times = (int)Math.Round(sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventNum - 1].iEventPropagationTime * 2 / beishu) - (int)Math.Round(sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventBeginIndex].iEventPropagationTime * 2 / beishu);
                            }
                            // This layout applies no injection or receive fibre correction; the
                            // span between the marked events is the printed length.
                            attenuation = times * v / (2 * n * Hz) / 1000;
                        }
                        // Past y 900 the page is full. sorCount is not advanced, so this trace is
                        // drawn first on the next page.
                        if (yPosTemp > 900)
                        {
                            // With Printflag true, the next call skips the report title and keeps
                            // sorFileList as it is.
                            Printflag = true;
                            e.HasMorePages = true;
                            break;
                        }
                        // The file name line starts at x 9, with the cell 224 label directly
                        // before the name.
                        s = GetLanguageCell(224, lang, languageDt) + sorFileList[sorCount].sorFileName.Replace("\0", "");
                        sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                        g.DrawString(s, printFont, SolidBrush, 9, yPosTemp, stringFormat);
                        yPosTemp += (int)sizef.Height + 2;
                        // This rule runs from VERTRES to Width - VERTRES, the same inset on both
                        // sides, unlike the Width - 40 rules of the other layouts.
                        g.DrawLine(pen, VERTRES, yPosTemp, e.PageBounds.Width - VERTRES, yPosTemp);
                        yPosTemp += VERTRES;
                        // The plot is 650 by 310. The x axis goes 315 below it and the y axis at x
                        // 44, and the cursor then advances by 360.
                        g.DrawImage(frmWave.ImagePrintMult(sorFileList[sorCount], 650, 310), x, yPosTemp);
                        g.DrawImage(frmWave.MultWaveXPrint(sorFileList[sorCount], 660, 30, 12F, 1), x, yPosTemp + 315);
                        g.DrawImage(frmWave.MultWaveYPrint(sorFileList[sorCount], 50, 320, 12F, true), 44, yPosTemp);
                        yPosTemp += 360;
                        // The three result lines under each plot each pair a left label and value
                        // with a right label and value.
                        s = GetLanguageCell(302, lang, languageDt);
                        g.DrawString(s, printFont, SolidBrush, x, yPosTemp, stringFormat);
                        double attenuationCoef = 0;
                        // With no key events the chain loss is not computed, and attenuationCoef
                        // stays 0 for the coefficient line further down.
                        if (eventNum > 0)
                        {
                            // Despite its name, this variable holds the chain loss in dB. The
                            // per-length coefficient is derived from it below.
                            attenuationCoef = CalChainLoss(sorFileList[sorCount], sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum - 1);
                            // The chain loss is printed to four decimals at x + 162; dashes are
                            // printed instead when there are no key events.
                            g.DrawString(attenuationCoef.ToString("0.0000") + " dB", printFont, SolidBrush, x + lenrightside, yPosTemp, stringFormat);
                        }
                        else
                        {
                            g.DrawString("- - -", printFont, SolidBrush, x + lenrightside, yPosTemp, stringFormat);
                        }
                        double loss0 = 0;
                        s = GetLanguageCell(345, lang, languageDt);
                        // The average event loss label goes at x + 324 and its value at x + 510.3.
                        g.DrawString(s, printFont, SolidBrush, x + lenrightside * 2, yPosTemp, stringFormat);
                        // The average event loss needs at least three events. The first eventNum -
                        // 1 losses are summed in thousandths and divided by eventNum - 2. For
                        // example, losses 100, 200 and 300 with a fourth event give 600 / 1000 / 2
                        // = 0.3000 dB.
                        if (eventNum > 2)
                        {
                            float loss = 0;
                            // The last event is left out of both the sum and the maximum.
                            for (int i = 0; i < eventNum - 1; i++)
                            {
                                // loss0 keeps the largest single event loss, in thousandths of a
                                // dB, for the maximum line below.
                                if (sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].sEventLoss > loss0)
                                {
                                    loss0 = sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].sEventLoss;
                                }
                                loss += sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].sEventLoss;
                            }
                            // The sum is a float in thousandths of a dB and is converted to dB
                            // before it is averaged.
                            g.DrawString((loss / 1000.0f / (eventNum - 2)).ToString("0.0000") + " dB", printFont, SolidBrush, x + lenrightside * 3.15f, yPosTemp, stringFormat);
                        }
                        else
                        {
                            g.DrawString("- - -", printFont, SolidBrush, x + lenrightside * 3.15f, yPosTemp, stringFormat);
                        }
                        // Each result line advances by the measured height of the label just
                        // drawn.
                        yPosTemp += (int)g.MeasureString(s, printFont).Height;
                        s = GetLanguageCell(300, lang, languageDt);
                        g.DrawString(s, printFont, SolidBrush, x, yPosTemp, stringFormat);
                        // Distance is held in km. Here KM is tested explicitly and every other
                        // unit falls to miles.
                        if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                        {
                            strdistance = (attenuation * 1000).ToString("0.0000") + " " + "m";
                            strfiberAttenuationCoef = (attenuationCoef / attenuation / 1000).ToString("0.0000") + " " + "dB / m";
                        }
                        else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.KM)
                        {
                            // For example, 12 km with 3.0 dB prints 12.0000 km and 0.2500 dB / km.
                            strdistance = (attenuation).ToString("0.0000") + " " + "km";
                            strfiberAttenuationCoef = (attenuationCoef / attenuation).ToString("0.0000") + " " + "dB / km";
                        }
                        else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                        {
                            strdistance = (attenuation * FormProperties.ftUnit).ToString("0.0000") + " " + "ft";
                            // Converts km to ft with FormProperties.ftUnit, then scales by 1000 to
                            // get dB per kft.
                            strfiberAttenuationCoef = (attenuationCoef / attenuation / FormProperties.ftUnit * 1000).ToString("0.0000") + " " + "dB / kft";
                        }
                        else
                        {
                            strdistance = (attenuation / 1.609344).ToString("0.0000") + " " + "mi";
                            // Every unit other than M, KM and FT lands here and prints in miles;
                            // 0.25 dB/km becomes 0.4023 dB / mi.
                            strfiberAttenuationCoef = (attenuationCoef / attenuation * 1.609344).ToString("0.0000") + " " + "dB / mi";
                        }
                        g.DrawString(strdistance, printFont, SolidBrush, x + lenrightside, yPosTemp, stringFormat);
                        s = GetLanguageCell(346, lang, languageDt);
                        g.DrawString(s, printFont, SolidBrush, x + lenrightside * 2, yPosTemp, stringFormat);
                        // For example, a largest event loss of 350 prints as 0.3500 dB. With fewer
                        // than three events loss0 stays 0 and dashes are printed.
                        if (loss0 > 0)
                        {
                            g.DrawString((loss0 / 1000.0).ToString("0.0000") + " " + "dB", printFont, SolidBrush, x + lenrightside * 3.15f, yPosTemp, stringFormat);
                        }
                        else
                        {
                            g.DrawString("- - -", printFont, SolidBrush, x + lenrightside * 3.15f, yPosTemp, stringFormat);
                        }
                        yPosTemp += (int)g.MeasureString(s, printFont).Height;
                        s = GetLanguageCell(347, lang, languageDt);
                        g.DrawString(s, printFont, SolidBrush, x, yPosTemp, stringFormat);
                        // The coefficient line shows dashes when there are no key events and also
                        // when the chain loss is not positive.
                        if (eventNum > 0)
                        {
                            // The coefficient is shown only when the chain loss is positive, so a
                            // zero length with zero loss prints dashes.
                            if (attenuationCoef > 0)
                            {
                                // The coefficient text prepared by the unit branch above is
                                // printed here.
                                g.DrawString(strfiberAttenuationCoef, printFont, SolidBrush, x + lenrightside, yPosTemp, stringFormat);
                            }
                            else
                            {
                                g.DrawString("- - -", printFont, SolidBrush, x + lenrightside, yPosTemp, stringFormat);
                            }

                        }
                        else
                        {
                            g.DrawString("- - -", printFont, SolidBrush, x + lenrightside, yPosTemp, stringFormat);
                        }
                        s = GetLanguageCell(348, lang, languageDt);
                        g.DrawString(s, printFont, SolidBrush, x + lenrightside * 2, yPosTemp, stringFormat);
                        // The ORL from CalORL(0, ...) goes at x + 510.3 with DBDecimalNum
                        // decimals.
                        g.DrawString(CalORL(0, sorFileList[sorCount]).ToString("f" + SetConfig.Instance.UnitConfig.DBDecimalNum) + " dB", printFont, SolidBrush, x + lenrightside * 3.15f, yPosTemp, stringFormat);
                        // The gap between traces is LOGPIXELSX.
                        yPosTemp += LOGPIXELSX;
                    }
                    // Notifies frmWave that the batch is done, then restores the indices for the
                    // shown trace.
                    frmWave.PrintMultComplete(sorList[frmWave.sorName]);
                    // PrintMultComplete and this restore run at the end of every call in this
                    // layout, including calls that request another page. Only the indices are
                    // restored here, not the lengths from CalStartAndEndLength.
                    CalStartAndEndIndex(sorList[frmWave.sorName]);
                }
                else
                {
                    // Four traces per page in a 2 by 2 grid. pl holds each quarter's offset, half
                    // the usable width across and half the height less 60 down.
                    printFont2 = new Font("Arial Unicode MS", 8);
                    // Each quarter is half of the page width less VERTRES across. printFont2, set
                    // just above, is an 8 point font used for all text in the grid except the file
                    // name line, which keeps the 9 point body font.
                    int pwith = (e.PageBounds.Width - VERTRES) / 2;
                    // For example, a page 1100 high gives quarters 520 high, so the lower pair
                    // starts 520 below the upper pair.
                    int pheith = (e.PageBounds.Height-60) / 2;
                    // len is a quarter of a quarter's width. The value and label columns sit at x
                    // plus 0.7, 1.7 and 2.75 times len, plus the quarter's X offset.
                    int len = pwith / 4;
                    int x = VERTRES;
                    List<Point> pl = new List<Point>();
                    // The four points are the quarter origins in reading order, top left, top
                    // right, bottom left and bottom right, matching sorCount % 4 values 0, 1, 2
                    // and 3.
                    pl.Add(new Point(5,0));
                    // The right-hand quarters start 5 short of the half width, and the left-hand
                    // ones 5 in from the edge.
                    pl.Add(new Point(pwith-5,0));
                    pl.Add(new Point(5,pheith));
                    pl.Add(new Point(pwith-5,pheith));
  

                    // curY is the y of the trace being drawn, before the quarter's Y offset is
                    // added.
                    int curY = 0;
                    // The loop has no increment clause; sorCount moves on only after a trace has
                    // been fully drawn.
                    for (; sorCount < sorFileList.Count; )
                    {
                        // sorCount % 4 picks the quarter. This relies on every page starting at a
                        // multiple of 4, which the break below ensures.
                        int index = sorCount % 4;
                        CalStartAndEndIndex(sorFileList[sorCount]);
                        // Every quarter starts from the same yPosTemp, which does not change
                        // inside this loop. Vertical placement comes from curY and pl[index].Y.
                        curY = yPosTemp;
                        double n = sorFileList[sorCount].sor.FixedParams.iGroupIndex / 100000.0;
                        int eventNum = sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum;
                        double beishu = 2 * sorFileList[sorCount].sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);
                        double Hz = 1 / beishu;
                        beishu *= Math.Pow(10, 4);
                        int times = 0;
                        double v = 299.792458;
                        double attenuation = 0;
                        string strdistance = "- - -";
                        string strfiberAttenuationCoef = "- - -";
                        if (eventNum > 0)
                        {
                            int eventBeginIndex = 0;
                            int eventEndIndex = 0;
                            for (int i = 0; i < sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum; i++)
                            {
                                if (sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("START") > -1)
                                {
                                    eventBeginIndex = i;
                                }
                                if (sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("END") > -1)
                                {
                                    eventEndIndex = i;
                                }
                            }
                            if (eventEndIndex > 0)
                            {
                                // This mode subtracts the raw times before rounding, while the
                                // single-column mode rounds each time first, so the results can
                                // differ by one count.
                                times = (int)Math.Round((sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventEndIndex].iEventPropagationTime - sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventBeginIndex].iEventPropagationTime) * 2 / beishu);

                            }
                            else
                            {
                                // For example, a last event at 51000 and a START at 1000, with
                                // beishu 20, give round(100000 / 20) = 5000.
                                times = (int)Math.Round((sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventNum - 1].iEventPropagationTime - sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[eventBeginIndex].iEventPropagationTime) * 2 / beishu);

                            }

                            attenuation = times * v / (2 * n * Hz) / 1000;
                        }
                        s = GetLanguageCell(224, lang, languageDt) + sorFileList[sorCount].sorFileName.Replace("\0", "");
                        sizef = e.Graphics.MeasureString(s, printFont, e.MarginBounds.Width);
                        // The file name line starts 12 in from the quarter's X offset.
                        g.DrawString(s, printFont, SolidBrush, 12 + pl[index].X, curY+pl[index].Y, stringFormat);
                        curY += (int)sizef.Height + 2;
                        // The rule spans the page from VERTRES to Width - VERTRES, not just the
                        // quarter, so each of two side-by-side traces draws it across the full
                        // width.
                        g.DrawLine(pen, VERTRES, curY+pl[index].Y, e.PageBounds.Width - VERTRES, curY+pl[index].Y);
                        curY += VERTRES;
                        // The plot is 320 by 280 at 31 + VERTRES plus the quarter's X. The y axis
                        // strip sits 5 in from the quarter, and the x axis strip 285 below the
                        // plot's top.
                        g.DrawImage(frmWave.ImagePrintMult(sorFileList[sorCount], 320, 280), 31 + x+pl[index].X, curY+pl[index].Y);
                        g.DrawImage(frmWave.MultWaveYPrint(sorFileList[sorCount], 30, 290, 7F, true), 5+pl[index].X, curY+pl[index].Y);
                        g.DrawImage(frmWave.MultWaveXPrint(sorFileList[sorCount], 330, 30, 7F, 1), 31 + x + pl[index].X, curY+pl[index].Y+285);
                        // curY jumps 340 past the plot group to the result lines.
                        curY += 340;
                        s = GetLanguageCell(302, lang, languageDt);
                        g.DrawString(s, printFont2, SolidBrush, x+pl[index].X, curY+pl[index].Y, stringFormat);
                        double attenuationCoef = 0;
                        if (eventNum > 0)
                        {
                            // This is the same chain loss call as in the stacked layout, taken up
                            // to the last key event.
                            attenuationCoef = CalChainLoss(sorFileList[sorCount], sorFileList[sorCount].sor.KeyEvents.sKeyEventTotalNum - 1);
                            // Values go at x + 0.7 * len within the quarter, and the chain loss is
                            // shown to four decimals.
                            g.DrawString(attenuationCoef.ToString("0.0000") + " dB", printFont2, SolidBrush, x + len * 0.7f+ pl[index].X, curY + pl[index].Y, stringFormat);
                        }
                        else
                        {
                            g.DrawString("- - -", printFont2, SolidBrush, x + len * 0.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                        }
                        double loss0 = 0;
                        s = GetLanguageCell(345, lang, languageDt);
                        g.DrawString(s, printFont2, SolidBrush, x + len * 1.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                        // As in the stacked layout, the average needs at least three events and
                        // leaves the last event out.
                        if (eventNum > 2)
                        {
                            float loss = 0;
                            for (int i = 0; i < eventNum - 1; i++)
                            {
                                if (sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].sEventLoss > loss0)
                                {
                                    loss0 = sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].sEventLoss;
                                }
                                loss += sorFileList[sorCount].sor.KeyEvents.pKeyEventInfo[i].sEventLoss;
                            }
                            // The average event loss value goes at x + 2.75 * len.
                            g.DrawString((loss / 1000.0f / (eventNum - 2)).ToString("0.0000") + " dB", printFont2, SolidBrush, x + len * 2.75f+pl[index].X, curY+pl[index].Y, stringFormat);
                        }
                        else
                        {
                            g.DrawString("- - -", printFont2, SolidBrush, x + len * 2.75f+pl[index].X, curY+pl[index].Y, stringFormat);
                        }
                        // The line step uses the 8 point font's height, measured on the label just
                        // drawn.
                        curY += (int)g.MeasureString(s, printFont2).Height;
                        s = GetLanguageCell(300, lang, languageDt);
                        g.DrawString(s, printFont2, SolidBrush, x+pl[index].X, curY+pl[index].Y, stringFormat);
                        // Units are handled as in the stacked layout, with miles for any unit
                        // other than M, KM and FT.
                        if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                        {
                            strdistance = (attenuation * 1000).ToString("0.0000") + " " + "m";
                            strfiberAttenuationCoef = (attenuationCoef / attenuation / 1000).ToString("0.0000") + " " + "dB / m";
                        }
                        else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.KM)
                        {
                            strdistance = (attenuation).ToString("0.0000") + " " + "km";
                            strfiberAttenuationCoef = (attenuationCoef / attenuation).ToString("0.0000") + " " + "dB / km";
                        }
                        else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                        {
                            // Feet use FormProperties.ftUnit for both the distance and the per-kft
                            // coefficient, as in the stacked layout.
                            strdistance = (attenuation * FormProperties.ftUnit).ToString("0.0000") + " " + "ft";
                            strfiberAttenuationCoef = (attenuationCoef / attenuation / FormProperties.ftUnit * 1000).ToString("0.0000") + " " + "dB / kft";
                        }
                        else
                        {
                            strdistance = (attenuation / 1.609344).ToString("0.0000") + " " + "mi";
                            strfiberAttenuationCoef = (attenuationCoef / attenuation * 1.609344).ToString("0.0000") + " " + "dB / mi";
                        }
                        // The distance value shares its column with the chain loss above.
                        g.DrawString(strdistance, printFont2, SolidBrush, x + len * 0.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                        s = GetLanguageCell(346, lang, languageDt);
                        g.DrawString(s, printFont2, SolidBrush, x + len * 1.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                        if (loss0 > 0)
                        {
                            g.DrawString((loss0 / 1000.0).ToString("0.0000") + " " + "dB", printFont2, SolidBrush, x + len * 2.75f+pl[index].X, curY+pl[index].Y, stringFormat);
                        }
                        else
                        {
                            g.DrawString("- - -", printFont2, SolidBrush, x + len * 2.75f+pl[index].X, curY+pl[index].Y, stringFormat);
                        }
                        curY += (int)g.MeasureString(s, printFont2).Height;
                        s = GetLanguageCell(347, lang, languageDt);
                        g.DrawString(s, printFont2, SolidBrush, x+pl[index].X, curY+pl[index].Y, stringFormat);
                        if (eventNum > 0)
                        {
                            if (attenuationCoef > 0)
                            {
                                g.DrawString(strfiberAttenuationCoef, printFont2, SolidBrush, x + len * 0.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                            }
                            else
                            {
                                g.DrawString("- - -", printFont2, SolidBrush, x + len * 0.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                            }

                        }
                        else
                        {
                            g.DrawString("- - -", printFont2, SolidBrush, x + len * 0.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                        }
                        s = GetLanguageCell(348, lang, languageDt);
                        g.DrawString(s, printFont2, SolidBrush, x + len * 1.7f+pl[index].X, curY+pl[index].Y, stringFormat);
                        // The ORL is printed with DBDecimalNum decimals in the right-hand value
                        // column of the last line.
                        g.DrawString(CalORL(0, sorFileList[sorCount]).ToString("f" + SetConfig.Instance.UnitConfig.DBDecimalNum) + " dB", printFont2, SolidBrush, x + len * 2.75f+pl[index].X, curY+pl[index].Y, stringFormat);
                        // sorCount is advanced before the check, so a trace drawn in the last
                        // quarter is not repeated.
                        sorCount++;
                        // After every fourth trace the page ends. No extra page is requested when
                        // the list ends exactly on a full page.
                        if(sorCount %4 ==0)
                        {
                            // When the fourth trace of a page is also the last trace, the loop
                            // ends without HasMorePages and the job finishes.
                            if(sorCount ==sorFileList.Count)
                            {
                                break;
                            }
                            // On the next call Printflag skips the report title and keeps the
                            // list. The grid restarts at quarter 0 because sorCount is a multiple
                            // of 4.
                            Printflag = true;
                            e.HasMorePages = true;
                            break;
                        }
                        
                    }
                    // This runs after every page of the grid, not only after the last one, and
                    // restores only the indices for frmWave's trace.
                    frmWave.PrintMultComplete(sorList[frmWave.sorName]);
                    CalStartAndEndIndex(sorList[frmWave.sorName]);                   
                }                
            }
          
            #endregion
            #endregion
            }
        }
    }
}
