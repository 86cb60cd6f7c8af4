using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace F210_
{
    public partial class frmWavePaint : DockContent
    {
        #region 自动搜索事件
        //拟合一段光纤所用的采样点数
        private const int SearchWindow = 20;
        //判断曲线已回到光纤背向散射线所需的连续点数
        private const int SettlePoints = 4;
        //一个事件（反射峰、台阶）最多占用的点数
        private const int MaxEventPoints = 300;

        /// <summary>
        /// 在当前迹线的采样点上搜索事件：起始事件、其后的反射与非反射事件、光纤末端。
        /// 结果替换迹线的事件表，并重新生成迹线的文件数据。
        /// </summary>
        private void SearchEvents()
        {
            SOR_EVT events;
            if (FindEvents(sorStruct.sor, sorStruct.ptList, out events))
            {
                sorStruct.sor.KeyEvents = events;
                sorStruct.sorByteDatas = PublicFunction.SorFileToBytes(sorStruct.sor);
            }
        }

        /// <summary>
        /// The levels (dB, higher is more light) are scanned from the end of the launch dead zone:
        /// a line is fitted on the last SearchWindow fibre points, and an event starts where two
        /// points in a row leave that line by more than the noise allows. The event ends where the
        /// trace runs parallel to the fibre again; a trace that never settles, or settles more than
        /// the end-of-fiber threshold below the line, is the fibre end. Events whose loss is under
        /// the loss threshold and which do not reflect more than the reflectance threshold are left
        /// out. Losses and attenuations are then measured on the fibre sections between events.
        /// </summary>
        private static bool FindEvents(SORFILE sor, PointPairList points, out SOR_EVT result)
        {
            result = sor.KeyEvents;
            int n = points.Count;
            if (n < 3 * SearchWindow)
            {
                return false;
            }
            double[] y = new double[n];
            for (int i = 0; i < n; i++)
            {
                y[i] = points[i].Y;
            }
            SOR_FXD fxd = sor.FixedParams;
            double lossThreshold = fxd.usLossThreshold / 1000.0;
            double reflectThreshold = -fxd.usReflectanceThreshold / 1000.0;
            double endThreshold = fxd.usEndofFiberThreshold > 0 ? fxd.usEndofFiberThreshold / 1000.0 : 3.0;

            // The fibre's noise, from the point-to-point steps before the first drop of the
            // end-of-fiber threshold (the noise floor after the end would swamp it).
            int roughEnd = n;
            for (int i = SearchWindow; i + SearchWindow < n; i++)
            {
                if (Median(y, i - SearchWindow, i) - Median(y, i + 1, i + 1 + SearchWindow) >= endThreshold)
                {
                    roughEnd = i;
                    break;
                }
            }
            double[] steps = new double[Math.Max(roughEnd - 1, 1)];
            for (int i = 0; i + 1 < roughEnd; i++)
            {
                steps[i] = Math.Abs(y[i + 1] - y[i]);
            }
            double sigma = Median(steps, 0, steps.Length) * 1.4826 / Math.Sqrt(2.0);
            for (int i = 0; i + 1 < roughEnd; i++)
            {
                steps[i] = y[i + 1] - y[i];
            }
            // The fibre's own fall per point, for the launch that has no line before it.
            double fibreSlope = Median(steps, 0, steps.Length);
            double tolerance = Math.Max(4 * sigma, lossThreshold / 2);
            double settleStep = 3 * sigma + 0.001;

            // Event start and settle points; the start event is the launch at point 0.
            List<int> starts = new List<int> { 0 };
            List<int> settles = new List<int>();
            List<bool> reflective = new List<bool>();
            int launchEnd = Settle(y, 0, settleStep, double.PositiveInfinity, new double[] { 0, fibreSlope });
            if (launchEnd < 0)
            {
                return false;
            }
            settles.Add(launchEnd);
            reflective.Add(launchEnd > 0);
            bool foundEnd = false;
            int from = launchEnd;
            for (int i = from + SearchWindow; i + 1 < n && !foundEnd; i++)
            {
                double[] left = FitLine(y, i - SearchWindow, i);
                double dev0 = y[i] - (left[0] + left[1] * i);
                double dev1 = y[i + 1] - (left[0] + left[1] * (i + 1));
                if (Math.Abs(dev0) <= tolerance || Math.Abs(dev1) <= tolerance || Math.Sign(dev0) != Math.Sign(dev1))
                {
                    continue;
                }
                int j = Settle(y, i, settleStep, tolerance, left);
                double peak = y.Skip(i).Take(Math.Max(j, i + 1) - i).Max() - (left[0] + left[1] * i);
                bool isReflective = peak > Math.Max(2 * tolerance, 0.1);
                if (j < 0 || j + SearchWindow > n
                    || Median(y, j, Math.Min(n, j + SearchWindow)) < left[0] + left[1] * j - endThreshold)
                {
                    starts.Add(i);
                    settles.Add(j < 0 ? n - 1 : j);
                    reflective.Add(isReflective);
                    foundEnd = true;
                    break;
                }
                double[] right = FitLine(y, j, j + SearchWindow);
                double loss = (left[0] + left[1] * i) - (right[0] + right[1] * i);
                if (Math.Abs(loss) >= lossThreshold
                    || (isReflective && Reflectance(peak, fxd) >= reflectThreshold))
                {
                    starts.Add(i);
                    settles.Add(j);
                    reflective.Add(isReflective);
                }
                // The next line is fitted on the fibre after this event only.
                i = j + SearchWindow - 1;
            }

            // Each fibre section runs from an event's settle point to the next event's start.
            int count = starts.Count;
            double[][] sections = new double[count][];
            for (int k = 0; k < count; k++)
            {
                int end = k + 1 < count ? starts[k + 1] : Math.Min(n, settles[k] + SearchWindow);
                sections[k] = FitLine(y, settles[k], Math.Max(end, settles[k] + 2));
            }
            double sampleSp = 2.0 * fxd.iDataSpacing[0] / Math.Pow(10.0, 8.0) * Math.Pow(10.0, 4.0);
            double ior = fxd.iGroupIndex / 100000.0;
            // Kilometres per sample, as the event table turns propagation time into distance.
            double kmPerPoint = sampleSp / 2 * 299.792458 / ior / Math.Pow(10.0, 7.0);

            SOR_EVT_INFO[] infos = new SOR_EVT_INFO[count];
            for (int k = 0; k < count; k++)
            {
                int i = starts[k];
                bool isEnd = foundEnd && k == count - 1;
                double lineBefore = k > 0 ? sections[k - 1][0] + sections[k - 1][1] * i : sections[0][0];
                double peak = y.Skip(i).Take(Math.Max(settles[k], i + 1) - i).Max() - lineBefore;
                SOR_EVT_INFO info = new SOR_EVT_INFO();
                info.sEventNum = (short)(k + 1);
                info.iEventPropagationTime = Time(i, sampleSp);
                info.sAttenuationCoef = isEnd ? (short)0 : (short)Math.Round(-sections[k][1] / kmPerPoint * 1000);
                info.sEventLoss = k == 0 || isEnd ? (short)0 : (short)Math.Round((lineBefore - (sections[k][0] + sections[k][1] * i)) * 1000);
                info.iEventReflectance = reflective[k] ? (int)Math.Round(Reflectance(peak, fxd) * 1000) : 0;
                info.bEventCode = Encoding.ASCII.GetBytes((reflective[k] ? "1" : "0") + (isEnd ? "E" : "F") + "9999");
                info.bLossMeasurementTech = Encoding.ASCII.GetBytes("2P");
                info.iMarkerLoca1 = Time(i, sampleSp);
                info.iMarkerLoca2 = Time(Math.Max(i - SearchWindow, 0), sampleSp);
                info.iMarkerLoca3 = Time(Math.Min(settles[k] + SearchWindow, n - 1), sampleSp);
                info.iMarkerLoca4 = Time(i, sampleSp);
                info.iMarkerLoca5 = Time(settles[k], sampleSp);
                info.strComment = "";
                infos[k] = info;
            }

            result.sKeyEventTotalNum = (short)count;
            result.pKeyEventInfo = infos;
            int last = starts[count - 1];
            result.iEndtoEndLoss = (int)Math.Round((sections[0][0] - (sections[Math.Max(count - 2, 0)][0] + sections[Math.Max(count - 2, 0)][1] * last)) * 1000);
            result.pETEMarkerPos.iStartPosition = 0;
            result.pETEMarkerPos.iFinishPosition = Time(last, sampleSp);
            return true;
        }

        /// <summary>
        /// 采样点对应的传播时间（0.1 ns），与画事件时的换算互逆
        /// </summary>
        private static int Time(int index, double sampleSp)
        {
            return (int)Math.Round(index * sampleSp / 2);
        }

        /// <summary>
        /// The first point from start on where SettlePoints steps in a row stay within settleStep of
        /// the line's slope and the trace is not more than a tolerance above the line; -1 if none within MaxEventPoints.
        /// </summary>
        private static int Settle(double[] y, int start, double settleStep, double tolerance, double[] line)
        {
            double slope = line[1];
            for (int k = start; k < Math.Min(y.Length - SettlePoints, start + MaxEventPoints); k++)
            {
                if (y[k] > line[0] + line[1] * k + tolerance)
                {
                    continue;
                }
                bool flat = true;
                for (int m = 0; m < SettlePoints && flat; m++)
                {
                    flat = Math.Abs(y[k + m + 1] - y[k + m] - slope) <= settleStep;
                }
                if (flat)
                {
                    return k;
                }
            }
            return -1;
        }

        /// <summary>
        /// Least-squares line through the points [from, to): { level at 0, slope per point }.
        /// </summary>
        private static double[] FitLine(double[] y, int from, int to)
        {
            to = Math.Min(to, y.Length);
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            int count = to - from;
            for (int i = from; i < to; i++)
            {
                sx += i;
                sy += y[i];
                sxx += (double)i * i;
                sxy += i * y[i];
            }
            double d = count * sxx - sx * sx;
            double slope = count > 1 && d != 0 ? (count * sxy - sx * sy) / d : 0;
            return new double[] { count > 0 ? (sy - slope * sx) / count : 0, slope };
        }

        private static double Median(double[] values, int from, int to)
        {
            double[] part = new double[to - from];
            Array.Copy(values, from, part, 0, part.Length);
            Array.Sort(part);
            return part.Length == 0 ? 0 : part[part.Length / 2];
        }

        /// <summary>
        /// Reflectance (dB) from a peak of height h (dB) over the backscatter line:
        /// R = B + 10·log10((10^(h/5) - 1)·D), with the backscatter coefficient B (dB, the file
        /// keeps -0.1 dB) and the pulse width D (ns).
        /// </summary>
        private static double Reflectance(double h, SOR_FXD fxd)
        {
            double b = -fxd.sBackscatterCoef / 10.0;
            double pulse = fxd.sPulseWidthsUsed != null && fxd.sPulseWidthsUsed.Length > 0 && fxd.sPulseWidthsUsed[0] > 0 ? fxd.sPulseWidthsUsed[0] : 1;
            return b + 10 * Math.Log10(Math.Max(Math.Pow(10, h / 5) - 1, 1e-9) * pulse);
        }
        #endregion
    }
}
