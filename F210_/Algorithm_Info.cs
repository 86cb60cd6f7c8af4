using System;

namespace F210_
{
    /// <summary>
    /// Trace analysis helpers: straight-line fits of trace samples and the optical return loss of a
    /// trace.
    /// </summary>
    public static class Algorithm_Info
    {
        /// <summary>
        /// Least-squares line through data[0..n-1] taken at X = start, start + 1, ...:
        /// result[0] is the slope and result[1] the value at X = 0.
        /// </summary>
        public static void LineFit(float[] data, int n, int start, float[] result)
        {
            if (n < 2)
            {
                result[0] = 0;
                result[1] = n == 1 ? data[0] : 0;
                return;
            }
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = 0; i < n; i++)
            {
                double x = start + i;
                sx += x;
                sy += data[i];
                sxx += x * x;
                sxy += x * data[i];
            }
            double slope = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            result[0] = (float)slope;
            result[1] = (float)((sy - slope * sx) / n);
        }

        /// <summary>
        /// The line through (x1, y1) and (x2, y2): result[0] is the slope and result[1] the value
        /// at X = 0.
        /// </summary>
        public static void LineFitTwoPoint(float y1, int x1, float y2, int x2, float[] result)
        {
            float slope = x1 == x2 ? 0 : (y2 - y1) / (x2 - x1);
            result[0] = slope;
            result[1] = y1 - slope * x1;
        }

        /// <summary>
        /// Optical return loss in dB of the whole trace: the Rayleigh backscatter of every sample
        /// after the blind zone plus the reflection of every event after the first, each weighed by
        /// the two-way loss up to it.
        /// sig holds the trace levels in dB (5·log10 of the power, so two-way power falls as
        /// 10^(-Δlevel/5)); backScattering is the backscatter coefficient in dB for a 1 ns pulse
        /// (80 means -80 dB); smpRatio is 2.56 m divided by the sample spacing, as
        /// FormMain.InitEventTable works it out.
        /// </summary>
        public static float calReturnLoss(ref EVENTS_TABLE eventTable, int blind, float[] sig, int len, float smpRatio, int backScattering)
        {
            const double nsPerMetre = 2 * 1.468 / 0.299792458;   // two-way time of one metre of fibre
            double sampleMetres = smpRatio > 0 ? 2.56 / smpRatio : 1.0;
            double bc = backScattering != 0 ? Math.Abs(backScattering) : 80;
            int first = Math.Max(0, Math.Min(blind, len - 1));
            double reflected = 0;
            if (len > 0)
            {
                double perSample = Math.Pow(10, -bc / 10) * sampleMetres * nsPerMetre;
                for (int i = first; i < len; i++)
                {
                    reflected += perSample * Math.Pow(10, (sig[i] - sig[first]) / 5.0);
                }
            }
            if (eventTable.EventsInfo != null)
            {
                for (int i = 1; i < eventTable.iEventsNumber && i < eventTable.EventsInfo.Length; i++)
                {
                    EVENTS_INFO info = eventTable.EventsInfo[i];
                    if (info.fReflect < 0)
                    {
                        reflected += Math.Pow(10, info.fReflect / 10.0) * Math.Pow(10, -2 * info.fTotalLoss / 10.0);
                    }
                }
            }
            if (reflected <= 0)
            {
                return 0;
            }
            return (float)(-10 * Math.Log10(reflected));
        }
    }
}
