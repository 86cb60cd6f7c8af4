using System.Collections.Generic;

namespace OTDREditor
{
    /// <summary>
    /// Builds the supported wavelength list for one instrument model, and the range and pulse
    /// tables for each wavelength, narrowed by the hardware platform. The model decides which
    /// wavelengths appear and the platform decides which pulse widths each range offers.
    /// </summary>
    class InfoMT9083 : InstrumentInfo
    {
        public InfoMT9083(Instrument model, Platform type)
        {
            // A fresh list is made on every construction, so nothing carries over between
            // instances. The add order fixes the order in which wavelengths are offered.
            Waves = new List<WaveInfo>();
            // Only MT9083_063 gets 850 and 1300, and each of these has its own table. On that
            // model they come before 1310 and 1550, which every model gets.
            if (model == Instrument.MT9083_063)
            {
                Waves.Add(new WaveInfo(850) { Ranges = Range850(type) });
                Waves.Add(new WaveInfo(1300) { Ranges = Range1300(type) });
            }
            // 1310, 1550 and the optional 1490, 1625 and 1650 all share RangeSM. Each call builds
            // new lists, so changing one wavelength's ranges never affects another's.
            Waves.Add(new WaveInfo(1310) { Ranges = RangeSM(type) });
            // 1490 is placed between 1310 and 1550 only for _056 and _058, so on those models the
            // list stays in rising wavelength order.
            if (model == Instrument.MT9083_056 || model == Instrument.MT9083_058)
            {
                Waves.Add(new WaveInfo(1490) { Ranges = RangeSM(type) });
            }
            Waves.Add(new WaveInfo(1550) { Ranges = RangeSM(type) });
            // 1650 is added for _055 only and 1625 for _057 and _058 only. No model takes both
            // branches, so the list never holds both. These are appended after 1550, so the list
            // stays in rising order.
            if (model == Instrument.MT9083_055)
            {
                Waves.Add(new WaveInfo(1650) { Ranges = RangeSM(type) });
            }
            if (model == Instrument.MT9083_057 || model == Instrument.MT9083_058)
            {
                Waves.Add(new WaveInfo(1625) { Ranges = RangeSM(type) });
            }
        }
        /// <summary>
        /// Each row gives one distance range with its allowed pulse widths. Any of PulseL, PulseM
        /// and PulseH may be left unset, and the 100000 row sets PulseL to null on the MT9083
        /// platform, so a reader has to handle a missing list as "no choices" and not assume all
        /// three exist.
        /// </summary>
        private List<RangeInfo> Range850(Platform type)
        {
            // The 500 row is identical on every platform and sets only PulseL. Every other row
            // picks a fuller list when the platform is not MT9083 and a shorter one when it is.
            List<RangeInfo> ri = new List<RangeInfo>() { new RangeInfo(500) { PulseL = new List<uint>() { 3, 10, 20, 30, 50, 100 }}, 
                                                         new RangeInfo(1000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500 } : new List<uint>() { 10, 20, 30, 50, 100 },  
                                                                               PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500 } : new List<uint>() { 3, 10, 20, 30, 50, 100 } }, 
                                                         new RangeInfo(2500) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000} : new List<uint>() { 20, 30, 50, 100 }, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000 } : new List<uint>() { 3, 10, 20, 30, 50, 100 } },
                                                         new RangeInfo(5000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000  } : new List<uint>() { 50, 100, 200, 500 }, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint> { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000 } : new List<uint>() { 10, 20, 30, 50, 100, 200, 500 } },
                                                         new RangeInfo(10000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 100, 200, 500 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 20, 30, 50, 100, 200, 500} },
                                                         new RangeInfo(25000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 200, 500 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000} : new List<uint>() { 50, 100, 200, 500} },
                                                         new RangeInfo(50000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 50, 100, 200, 500, 1000, 2000, 4000} : new List<uint>() { 500 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 100, 200, 500} },
                                                         new RangeInfo(100000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 100, 200, 500, 1000, 2000, 4000 } : null, 
                                                                                 PulseM = type != Platform.MT9083 ? new List<uint>() { 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 200, 500 }, 
                                                                                 PulseH = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 50, 100, 200, 500 } } 
                                                        };
            return ri;
        }
        /// <summary>
        /// Same shape as Range850 through 25000. On MT9083 the rows from 10000 up keep the long
        /// pulses up to 4000, and the 100000 row has a non-null PulseL, unlike the 850 table.
        /// </summary>
        private List<RangeInfo> Range1300(Platform type)
        {
            List<RangeInfo> ri = new List<RangeInfo>() { new RangeInfo(500) { PulseL = new List<uint>() { 3, 10, 20, 30, 50, 100 }}, 
                                                         new RangeInfo(1000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500 } : new List<uint>() { 10, 20, 30, 50, 100 }, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500 } : new List<uint>() { 3, 10, 20, 30, 50, 100 } }, 
                                                         new RangeInfo(2500) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000 } : new List<uint>() { 20, 30, 50, 100 }, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000 } : new List<uint>() { 3, 10, 20, 30, 50, 100 } },
                                                         new RangeInfo(5000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000 } : new List<uint>() { 50, 100, 200, 500 }, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint> { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000 } : new List<uint>() { 10, 20, 30, 50, 100, 200, 500 } },
                                                         new RangeInfo(10000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 100, 200, 500, 1000, 2000, 4000 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 20, 30, 50, 100, 200 , 500, 1000, 2000, 4000 } },
                                                         new RangeInfo(25000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 200, 500, 1000, 2000, 4000 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 50, 100, 200, 500, 1000, 2000, 4000} },
                                                         new RangeInfo(50000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint> { 500, 1000, 2000, 4000 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint> { 100, 200, 500, 1000, 2000, 4000 } },
                                                         new RangeInfo(100000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 1000, 2000, 4000 }, 
                                                                                 PulseM = type != Platform.MT9083 ? new List<uint>() { 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 200, 500, 1000, 2000, 4000 }, 
                                                                                 PulseH = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 50, 100, 200, 500, 1000, 2000, 4000 } } 
                                                        };
            return ri;
        }
        /// <summary>
        /// The largest table. It adds pulses of 10000 and 20000 from 50000 on and is the only one
        /// that goes past 100000. The rows stay in rising range order, and each pulse list is
        /// sorted from low to high.
        /// </summary>
        private List<RangeInfo> RangeSM(Platform type)
        {
            // On MT9083 the 5000 row stops at 200 here, where the 850 and 1300 tables go to 500,
            // so the three tables cannot be merged without losing that difference.
            List<RangeInfo> ri = new List<RangeInfo>() { new RangeInfo(500) { PulseL = new List<uint>() { 3, 10, 20, 30, 50, 100 }}, 
                                                         new RangeInfo(1000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500 } : new List<uint>() { 10, 20, 30, 50, 100 },  
                                                                               PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500 } : new List<uint>() { 3, 10, 20, 30, 50, 100 } }, 
                                                         new RangeInfo(2500) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000} : new List<uint>() { 20, 30, 50, 100 }, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000 } : new List<uint>() { 3, 10, 20, 30, 50, 100 } },
                                                         new RangeInfo(5000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000  } : new List<uint>() { 50, 100, 200}, 
                                                                               PulseM = type != Platform.MT9083 ? new List<uint> { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000 } : new List<uint>() { 10, 20, 30, 50, 100, 200 } },
                                                         new RangeInfo(10000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 100, 200, 500 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 20, 30, 50, 100, 200, 500 } },
                                                         new RangeInfo(25000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 20, 30, 50, 100, 200, 500, 1000, 2000, 4000 } : new List<uint>() { 200, 500, 1000 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 3, 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000} : new List<uint>() { 50, 100, 200, 500, 1000} },
                                                         new RangeInfo(50000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 50, 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } : new List<uint> { 500, 1000, 2000, 4000 }, 
                                                                                PulseM = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } : new List<uint> { 100, 200, 500, 1000, 2000, 4000 } },
                                                         new RangeInfo(100000) { PulseL = type != Platform.MT9083 ? new List<uint>() { 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } : new List<uint>() { 1000, 2000, 4000, 10000, 20000 }, 
                                                                                 PulseM = type != Platform.MT9083 ? new List<uint>() { 20, 30, 50, 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } : new List<uint>() { 100, 200, 500, 1000, 2000, 4000, 10000, 20000 }, 
                                                                                 PulseH = type != Platform.MT9083 ? new List<uint>() { 10, 20, 30, 50, 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } : new List<uint>() { 50, 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } } 
                                                        };
            // 200000 and 300000 are appended after the shared table with no platform check, so
            // every platform, the basic MT9083 included, gets the same pulse choices at these two
            // ranges. They exist only for the wavelengths built through RangeSM, never for 850 or
            // 1300.
            ri.Add(new RangeInfo(200000) { PulseL = new List<uint>() { 2000, 4000, 10000, 20000 }, 
                                           PulseM = new List<uint>() { 500, 1000, 2000, 4000, 10000, 20000 }, 
                                           PulseH = new List<uint>() { 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } });
            // At 300000 the shortest PulseL choice is 4000, while PulseH still starts at 100. The
            // lists are ordered from L to H, and each one allows progressively shorter pulses than
            // the one before it.
            ri.Add(new RangeInfo(300000) { PulseL = new List<uint>() { 4000, 10000, 20000 }, 
                                           PulseM = new List<uint>() { 1000, 2000, 4000, 10000, 20000 }, 
                                           PulseH = new List<uint>() { 100, 200, 500, 1000, 2000, 4000, 10000, 20000 } });
            return ri;
        }
    }
}
