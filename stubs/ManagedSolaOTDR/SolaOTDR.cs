// Stand-in for ManagedSolaOTDR, the SOLA (multi-wavelength link) analysis engine that the program
// names but that is not here. It does no analysis: it copies the key events that each .sor trace
// already holds (SR-4731 KeyEvents block) into the SOLA_EVENTS record, one wavelength slot per
// trace (slot 0 = 1310 nm, 1 = 1550 nm, 2 = 1625 nm, as WAVE_SYMBOL), and uses the 1310 nm slot
// (or the first filled one) as the combined event table. This file is compiled into F210.
using System;
using System.Collections.Generic;
using F210_;

namespace ManagedSolaOTDR
{
    public static class SolaOTDR
    {
        public static readonly int[] SlotWaveLengths = { 1310, 1550, 1625 };

        public static int WaveLengthOf(SORFILE sor)
        {
            return sor.GeneralParams.sNominalWavelength > 0 ? sor.GeneralParams.sNominalWavelength : sor.FixedParams.sActualWavelength / 10;
        }

        public static SOLA_EVENTS Analyse(IEnumerable<SORFILE> traces)
        {
            SOLA_EVENTS result = new SOLA_EVENTS();
            result.WaveIsSetted = new int[3];
            result.WaveEventTable = new SOLA_EVENTS_TABLE[3];
            result.TotalReturnLoss = new float[3];
            result.LinkLoss = new float[3];
            for (int i = 0; i < 3; i++)
            {
                result.WaveEventTable[i].EventsInfo = new SOLA_EVENTS_INFO[500];
            }
            result.EventTable.EventsInfo = new SOLA_EVENTS_INFO[500];

            foreach (SORFILE sor in traces)
            {
                int slot = Array.IndexOf(SlotWaveLengths, WaveLengthOf(sor));
                if (slot < 0 || result.WaveIsSetted[slot] != 0)
                {
                    continue;
                }
                result.WaveIsSetted[slot] = 1;
                result.WaveEventTable[slot] = ToTable(sor, (WAVE_SYMBOL)slot);
                result.TotalReturnLoss[slot] = sor.KeyEvents.usOpticalReturnLoss / 1000f;
                result.LinkLoss[slot] = sor.KeyEvents.iEndtoEndLoss / 1000f;
            }
            for (int i = 0; i < 3; i++)
            {
                if (result.WaveIsSetted[i] != 0)
                {
                    result.EventTable = result.WaveEventTable[i];
                    result.EventTable.EventsInfo = (SOLA_EVENTS_INFO[])result.WaveEventTable[i].EventsInfo.Clone();
                    break;
                }
            }
            return result;
        }

        private static SOLA_EVENTS_TABLE ToTable(SORFILE sor, WAVE_SYMBOL symbol)
        {
            SOLA_EVENTS_TABLE table = new SOLA_EVENTS_TABLE();
            table.EventsInfo = new SOLA_EVENTS_INFO[500];
            SOR_EVT_INFO[] events = sor.KeyEvents.pKeyEventInfo ?? new SOR_EVT_INFO[0];
            // Group index is stored ×100000; propagation time is in 0.1 ns.
            double groupIndex = sor.FixedParams.iGroupIndex > 0 ? sor.FixedParams.iGroupIndex / 100000.0 : 1.0;
            float totalLoss = 0, lastPosition = 0;
            int count = Math.Min(events.Length, 500);
            for (int i = 0; i < count; i++)
            {
                SOR_EVT_INFO e = events[i];
                SOLA_EVENTS_INFO info = new SOLA_EVENTS_INFO();
                info.fEventsPosition = (float)(e.iEventPropagationTime * 1e-4 * 299.792458 / groupIndex);
                info.fEventsEndPosition = info.fEventsPosition;
                info.fLoss = e.sEventLoss / 1000f;
                info.fReflect = e.iEventReflectance / 1000f;
                info.fAttenuation = e.sAttenuationCoef / 1000f;
                totalLoss += info.fAttenuation * (info.fEventsPosition - lastPosition) / 1000f + info.fLoss;
                lastPosition = info.fEventsPosition;
                info.fTotalLoss = totalLoss;
                byte[] code = e.bEventCode ?? new byte[6];
                info.iStyle = code.Length > 1 && code[1] == (byte)'E' ? 5 : (code.Length > 0 && code[0] == (byte)'1' ? 0 : 2);
                info.iWaveSymbol = symbol;
                table.EventsInfo[i] = info;
            }
            table.iEventsNumber = count;
            return table;
        }
    }
}
