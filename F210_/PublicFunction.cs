using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace F210_
{
    /// <summary>
    /// The .sor trace file (Telcordia SR-4731 issue 2, little-endian) read into SORFILE and written
    /// back, plus small drawing and fitting helpers.
    /// A file starts with the Map block, which lists every other block with its size; the blocks
    /// follow in that order. Each block starts with its name as a zero-terminated string.
    /// Map.pBlockInfo has sBlockNum slots: slot i describes the i-th block after the map, and the
    /// last slot stays empty because the map counts itself.
    /// </summary>
    public static class PublicFunction
    {
        /// <summary>
        /// Text fields (names, comments) use the machine's code page; the proprietary block is kept
        /// byte for byte.
        /// </summary>
        private static readonly Encoding TextEncoding = Encoding.Default;
        /// <summary>
        /// Code page 28591 maps each of the 256 byte values to one char and back, so GetString
        /// followed by GetBytes returns the same bytes. The special block therefore survives a read
        /// and write unchanged.
        /// </summary>
        private static readonly Encoding RawEncoding = Encoding.GetEncoding(28591);

        #region 读取SOR文件
        /// <summary>
        /// Parses the bytes of a .sor file. Throws InvalidDataException when the bytes are not a
        /// revision 2 .sor file or a block runs past the end of the data.
        /// </summary>
        public static SORFILE getSOR(byte[] data)
        {
            // Twelve bytes is the smallest possible Map header: "Map" and its terminator (4), the
            // revision (2), the map size (4) and the block count (2).
            if (data == null || data.Length < 12)
            {
                throw new InvalidDataException("The file is too short to be a .sor file.");
            }
            SORFILE sor = new SORFILE();
            SorReader map = new SorReader(data, 0, data.Length);
            sor.Map.strMapID = map.ReadString();
            if (sor.Map.strMapID != "Map")
            {
                throw new InvalidDataException("The file does not start with a Map block.");
            }
            sor.Map.usRevisionNo = map.ReadUInt16();
            sor.Map.iMapSize = map.ReadInt32();
            sor.Map.sBlockNum = map.ReadInt16();
            // The count must be at least 1 because the map counts itself. The map size must cover
            // at least the 12-byte header and must fit in the data.
            if (sor.Map.sBlockNum < 1 || sor.Map.iMapSize < 12 || sor.Map.iMapSize > data.Length)
            {
                throw new InvalidDataException("The Map block is damaged.");
            }
            sor.Map.pBlockInfo = new SOR_BlockInfo[sor.Map.sBlockNum];
            // The reader is bounded again at the map's own size, so a damaged entry throws instead
            // of reading into the first block.
            map = new SorReader(data, map.Position, sor.Map.iMapSize);
            // The loop stops one short of sBlockNum because the last slot stands for the map
            // itself. That slot keeps its default value.
            for (int i = 0; i < sor.Map.sBlockNum - 1; i++)
            {
                sor.Map.pBlockInfo[i].strBlockID = map.ReadString();
                sor.Map.pBlockInfo[i].usRevisionNo = map.ReadUInt16();
                sor.Map.pBlockInfo[i].iBlockSize = map.ReadInt32();
            }

            bool hasFixed = false, hasData = false, hasSpecial = false;
            // The blocks follow the map directly, so the first one starts at iMapSize.
            int offset = sor.Map.iMapSize;
            for (int i = 0; i < sor.Map.sBlockNum - 1; i++)
            {
                SOR_BlockInfo info = sor.Map.pBlockInfo[i];
                // The sum is taken in long. For example, offset 100 plus a size of 2147483600
                // would wrap to a negative int and pass the check.
                if (info.iBlockSize < 0 || offset + (long)info.iBlockSize > data.Length)
                {
                    throw new InvalidDataException("Block " + info.strBlockID + " runs past the end of the file.");
                }
                // The reader ends at the block's end, so a field that overruns this block throws.
                // It cannot quietly read the next block.
                SorReader r = new SorReader(data, offset, offset + info.iBlockSize);
                string id = r.ReadString();
                // The name read from the data must match the map entry. Otherwise the offsets
                // summed so far do not describe this file.
                if (id != info.strBlockID)
                {
                    throw new InvalidDataException("Block " + info.strBlockID + " is not where the Map puts it.");
                }
                switch (id)
                {
                    case "GenParams":
                        sor.GeneralParams = ReadGeneral(r, id);
                        break;
                    case "SupParams":
                        sor.SupplierParams = ReadSupplier(r, id);
                        break;
                    case "FxdParams":
                        sor.FixedParams = ReadFixed(r, id);
                        hasFixed = true;
                        break;
                    case "KeyEvents":
                        sor.KeyEvents = ReadEvents(r, id);
                        break;
                    case "LnkParams":
                        sor.LinkParams = ReadLink(r, id);
                        break;
                    case "DataPts":
                        sor.DataPoints = ReadData(r, id);
                        hasData = true;
                        break;
                    case "Cksum":
                        sor.CheckSum.strCheckSumID = id;
                        sor.CheckSum.usCheckSum = r.ReadUInt16();
                        break;
                    default:
                        // The first block the format does not name is kept as the special
                        // (proprietary) block; further unknown blocks are skipped.
                        if (!hasSpecial)
                        {
                            sor.SpecialPro.strSpecialID = id;
                            // This keeps everything after the block name up to the block's end,
                            // whatever the block's fields are.
                            sor.SpecialPro.strUserDefine = RawEncoding.GetString(data, r.Position, offset + info.iBlockSize - r.Position);
                            hasSpecial = true;
                        }
                        break;
                }
                // The offset advances for every block, including skipped unknown ones and Cksum,
                // so later blocks are still found at the right place.
                offset += info.iBlockSize;
            }
            if (!hasFixed || !hasData)
            {
                throw new InvalidDataException("The file has no fixed parameters or no data points.");
            }
            // A file with no KeyEvents block would leave this array null. An empty array lets
            // callers loop over events without a null check.
            if (sor.KeyEvents.pKeyEventInfo == null)
            {
                sor.KeyEvents.pKeyEventInfo = new SOR_EVT_INFO[0];
            }
            return sor;
        }

        private static SOR_GEN ReadGeneral(SorReader r, string id)
        {
            SOR_GEN g = new SOR_GEN();
            g.strGeneralID = id;
            // The language code, and the flags further down, are fixed-width byte fields with no
            // terminator. WriteBytes pads them back to the same width.
            g.bLanguageCode = r.ReadBytes(2);
            g.strCableID = r.ReadString();
            g.strFiberID = r.ReadString();
            g.sFiberType = r.ReadInt16();
            g.sNominalWavelength = r.ReadInt16();
            g.strOriginatingLocation = r.ReadString();
            g.strTerminatingLocation = r.ReadString();
            g.strCableCode = r.ReadString();
            g.bCurDataFlag = r.ReadBytes(2);
            g.iUserOffset = r.ReadInt32();
            g.iUserOffsetDis = r.ReadInt32();
            g.strOperator = r.ReadString();
            g.strComment = r.ReadString();
            return g;
        }

        private static SOR_SUP ReadSupplier(SorReader r, string id)
        {
            SOR_SUP s = new SOR_SUP();
            s.strSupplierID = id;
            s.strSupplierName = r.ReadString();
            s.strMainframeID = r.ReadString();
            s.strMainframeSerNum = r.ReadString();
            s.strOpticalModuleID = r.ReadString();
            s.strOpticalModuleSerNum = r.ReadString();
            s.strSoftwareRevision = r.ReadString();
            s.strOther = r.ReadString();
            return s;
        }

        private static SOR_FXD ReadFixed(SorReader r, string id)
        {
            SOR_FXD f = new SOR_FXD();
            f.strFixedID = id;
            f.uiDateTimeStamp = r.ReadUInt32();
            f.bDistanceUints = r.ReadBytes(2);
            f.sActualWavelength = r.ReadInt16();
            f.iAcqOffset = r.ReadInt32();
            f.iAcqOffsetDis = r.ReadInt32();
            f.sPulseWidthsUsedTotalNum = r.ReadInt16();
            int n = f.sPulseWidthsUsedTotalNum;
            // A zero or negative count is rejected here, before the three per-pulse arrays are
            // sized from it.
            if (n < 1)
            {
                throw new InvalidDataException("The fixed parameters name no pulse width.");
            }
            f.sPulseWidthsUsed = new short[n];
            f.iDataSpacing = new int[n];
            f.iDataPointsNum = new int[n];
            for (int i = 0; i < n; i++) f.sPulseWidthsUsed[i] = r.ReadInt16();
            for (int i = 0; i < n; i++) f.iDataSpacing[i] = r.ReadInt32();
            for (int i = 0; i < n; i++) f.iDataPointsNum[i] = r.ReadInt32();
            f.iGroupIndex = r.ReadInt32();
            f.sBackscatterCoef = r.ReadInt16();
            f.iAveragesNum = r.ReadInt32();
            f.usAverageTime = r.ReadUInt16();
            f.iAcqRange = r.ReadInt32();
            f.iAcqRangeDis = r.ReadInt32();
            f.iFrontPanelOffset = r.ReadInt32();
            f.usNoiseFloorLevel = r.ReadUInt16();
            f.sNoiseFloorScaleFactor = r.ReadInt16();
            f.usPowerOffsetFirstPoint = r.ReadUInt16();
            f.usLossThreshold = r.ReadUInt16();
            f.usReflectanceThreshold = r.ReadUInt16();
            f.usEndofFiberThreshold = r.ReadUInt16();
            f.bTraceType = r.ReadBytes(2);
            f.pWndCoordinate.iWC1 = r.ReadInt32();
            f.pWndCoordinate.iWC2 = r.ReadInt32();
            f.pWndCoordinate.iWC3 = r.ReadInt32();
            f.pWndCoordinate.iWC4 = r.ReadInt32();
            // This is checked only after every field is read, so a truncated block reports as
            // truncated first. Only the first pulse width's spacing is checked.
            if (f.iDataSpacing[0] <= 0 || f.iGroupIndex <= 0)
            {
                throw new InvalidDataException("The fixed parameters have no data spacing or group index.");
            }
            return f;
        }

        private static SOR_EVT ReadEvents(SorReader r, string id)
        {
            SOR_EVT e = new SOR_EVT();
            e.strEventID = id;
            e.sKeyEventTotalNum = r.ReadInt16();
            if (e.sKeyEventTotalNum < 0)
            {
                throw new InvalidDataException("The key event count is negative.");
            }
            e.pKeyEventInfo = new SOR_EVT_INFO[e.sKeyEventTotalNum];
            for (int i = 0; i < e.sKeyEventTotalNum; i++)
            {
                SOR_EVT_INFO k = new SOR_EVT_INFO();
                k.sEventNum = r.ReadInt16();
                k.iEventPropagationTime = r.ReadInt32();
                k.sAttenuationCoef = r.ReadInt16();
                k.sEventLoss = r.ReadInt16();
                k.iEventReflectance = r.ReadInt32();
                k.bEventCode = r.ReadBytes(6);
                k.bLossMeasurementTech = r.ReadBytes(2);
                k.iMarkerLoca1 = r.ReadInt32();
                k.iMarkerLoca2 = r.ReadInt32();
                k.iMarkerLoca3 = r.ReadInt32();
                k.iMarkerLoca4 = r.ReadInt32();
                k.iMarkerLoca5 = r.ReadInt32();
                k.strComment = r.ReadString();
                e.pKeyEventInfo[i] = k;
            }
            e.iEndtoEndLoss = r.ReadInt32();
            e.pETEMarkerPos.iStartPosition = r.ReadInt32();
            e.pETEMarkerPos.iFinishPosition = r.ReadInt32();
            e.usOpticalReturnLoss = r.ReadUInt16();
            e.pORLMarkerPos.iStartPosition = r.ReadInt32();
            e.pORLMarkerPos.iFinishPosition = r.ReadInt32();
            return e;
        }

        private static SOR_LNK ReadLink(SorReader r, string id)
        {
            SOR_LNK l = new SOR_LNK();
            l.strLinkID = id;
            l.sLandmarksTotalNum = r.ReadInt16();
            if (l.sLandmarksTotalNum < 0)
            {
                throw new InvalidDataException("The landmark count is negative.");
            }
            l.pLandmarkInfo = new SOR_LNK_LANDMARKINFO[l.sLandmarksTotalNum];
            for (int i = 0; i < l.sLandmarksTotalNum; i++)
            {
                SOR_LNK_LANDMARKINFO m = new SOR_LNK_LANDMARKINFO();
                m.sLandmarkNum = r.ReadInt16();
                m.bLandmarkCode = r.ReadBytes(2);
                m.iLandmarkLocation = r.ReadInt32();
                m.sRelatedEventNum = r.ReadInt16();
                m.iGpsLongitude = r.ReadInt32();
                m.iGpsLatitude = r.ReadInt32();
                m.sFiberCorrectionFactor = r.ReadInt16();
                m.iSheathMarkerEnteringLandmark = r.ReadInt32();
                m.iSheathMarkerLeavingLandmark = r.ReadInt32();
                m.bUintsOfSML = r.ReadBytes(2);
                m.sModeFieldDiameterLeavingLandmark = r.ReadInt16();
                m.strComment = r.ReadString();
                l.pLandmarkInfo[i] = m;
            }
            return l;
        }

        private static SOR_DAT ReadData(SorReader r, string id)
        {
            SOR_DAT d = new SOR_DAT();
            d.strDataPointsID = id;
            d.iDataPointsTotalNum = r.ReadInt32();
            d.sScaleFactorsUsedTotalNum = r.ReadInt16();
            // Points may number zero, but there must be at least one scale factor.
            if (d.iDataPointsTotalNum < 0 || d.sScaleFactorsUsedTotalNum < 1)
            {
                throw new InvalidDataException("The data points block is damaged.");
            }
            d.pScaleFactorInfo = new SOR_DAT_SCALEFACTORINFO[d.sScaleFactorsUsedTotalNum];
            for (int i = 0; i < d.sScaleFactorsUsedTotalNum; i++)
            {
                d.pScaleFactorInfo[i].iDataPointsUsingSFTotalNum = r.ReadInt32();
                d.pScaleFactorInfo[i].sScaleFactor = r.ReadInt16();
                int n = d.pScaleFactorInfo[i].iDataPointsUsingSFTotalNum;
                // A zero scale factor is rejected together with a negative point count.
                if (n < 0 || d.pScaleFactorInfo[i].sScaleFactor == 0)
                {
                    throw new InvalidDataException("The data points block is damaged.");
                }
                d.pScaleFactorInfo[i].usDSFni = new ushort[n];
                for (int j = 0; j < n; j++)
                {
                    d.pScaleFactorInfo[i].usDSFni[j] = r.ReadUInt16();
                }
            }
            return d;
        }

        /// <summary>
        /// Reads little-endian values between a start and an end offset; reading past the end
        /// means the block is damaged.
        /// </summary>
        private class SorReader
        {
            private readonly byte[] data;
            private readonly int end;
            public int Position;

            public SorReader(byte[] data, int start, int end)
            {
                this.data = data;
                this.Position = start;
                this.end = end;
            }

            private int Take(int n)
            {
                // Take never moves Position past end, so every later read starts inside the block.
                if (Position + n > end)
                {
                    throw new InvalidDataException("A block ends before its last field.");
                }
                int p = Position;
                Position += n;
                return p;
            }

            public short ReadInt16() { return BitConverter.ToInt16(data, Take(2)); }
            public ushort ReadUInt16() { return BitConverter.ToUInt16(data, Take(2)); }
            public int ReadInt32() { return BitConverter.ToInt32(data, Take(4)); }
            public uint ReadUInt32() { return BitConverter.ToUInt32(data, Take(4)); }

            public byte[] ReadBytes(int n)
            {
                byte[] b = new byte[n];
                Buffer.BlockCopy(data, Take(n), b, 0, n);
                return b;
            }

            public string ReadString()
            {
                // The search for the terminator stops at end, so a string cannot run into the next
                // block. The terminator is consumed but is not part of the result.
                int zero = Array.IndexOf(data, (byte)0, Position, Math.Max(0, end - Position));
                if (zero < 0)
                {
                    throw new InvalidDataException("A text field has no end.");
                }
                string s = TextEncoding.GetString(data, Position, zero - Position);
                Position = zero + 1;
                return s;
            }
        }
        #endregion

        #region 写SOR文件
        /// <summary>
        /// Writes the trace as a .sor file: the blocks listed in the Map, in that order, with the
        /// map's block sizes and the checksum worked out again from what is written. Counts
        /// (events, pulse widths, scale factors, points) are taken from the count fields, not from
        /// the array lengths.
        /// </summary>
        public static byte[] SorFileToBytes(SORFILE sor)
        {
            List<string> names = new List<string>();
            List<ushort> revisions = new List<ushort>();
            List<byte[]> blocks = new List<byte[]>();
            // The last slot, which stands for the map, has a null name. It matches no case below
            // and is dropped.
            int blockNum = sor.Map.pBlockInfo == null ? 0 : Math.Min(sor.Map.sBlockNum, sor.Map.pBlockInfo.Length);
            for (int i = 0; i < blockNum; i++)
            {
                string name = sor.Map.pBlockInfo[i].strBlockID;
                byte[] block = null;
                switch (name)
                {
                    case "GenParams": block = WriteGeneral(sor.GeneralParams); break;
                    case "SupParams": block = WriteSupplier(sor.SupplierParams); break;
                    case "FxdParams": block = WriteFixed(sor.FixedParams); break;
                    case "KeyEvents": block = WriteEvents(sor.KeyEvents); break;
                    case "LnkParams": block = WriteLink(sor.LinkParams); break;
                    case "DataPts": block = WriteData(sor.DataPoints); break;
                    // Cksum gets no bytes yet. Its CRC depends on everything written before it, so
                    // it is added as a null placeholder and filled in while the file is assembled.
                    case "Cksum": break;
                    default:
                        // The null check keeps the empty last slot from matching a special block
                        // whose ID was never set.
                        if (name != null && name == sor.SpecialPro.strSpecialID)
                        {
                            SorWriter w = new SorWriter();
                            w.WriteString(name);
                            w.WriteRaw(RawEncoding.GetBytes(sor.SpecialPro.strUserDefine ?? ""));
                            block = w.ToArray();
                        }
                        break;
                }
                // An unknown block that is not the kept special block is dropped from both the
                // file and the new map.
                if (block != null)
                {
                    names.Add(name);
                    revisions.Add(sor.Map.pBlockInfo[i].usRevisionNo);
                    blocks.Add(block);
                }
                else if (name == "Cksum")
                {
                    names.Add(name);
                    revisions.Add(sor.Map.pBlockInfo[i].usRevisionNo);
                    blocks.Add(null);
                }
            }

            // The map comes first and holds the size of every block, the checksum's 8 bytes too.
            SorWriter map = new SorWriter();
            // Map header: "Map" plus its terminator (4), revision (2), size (4) and count (2).
            // Each entry adds its name bytes, a terminator, 2 and 4. For example, "GenParams" adds
            // 9 + 1 + 2 + 4 = 16.
            int mapSize = 4 + 2 + 4 + 2;
            foreach (string name in names)
            {
                // This must use the same encoding as WriteString, or the written map size
                // disagrees with the bytes actually written.
                mapSize += TextEncoding.GetByteCount(name) + 1 + 2 + 4;
            }
            map.WriteString("Map");
            map.WriteUInt16(sor.Map.usRevisionNo == 0 ? (ushort)200 : sor.Map.usRevisionNo);
            map.WriteInt32(mapSize);
            // Plus one because the map counts itself. This matches the reader looping to sBlockNum
            // - 1.
            map.WriteInt16((short)(names.Count + 1));
            for (int i = 0; i < names.Count; i++)
            {
                map.WriteString(names[i]);
                map.WriteUInt16(revisions[i]);
                // The Cksum block is "Cksum" and its terminator (6) plus a two-byte CRC, 8 bytes
                // in all.
                map.WriteInt32(blocks[i] == null ? 8 : blocks[i].Length);
            }

            SorWriter file = new SorWriter();
            file.WriteRaw(map.ToArray());
            for (int i = 0; i < names.Count; i++)
            {
                if (blocks[i] != null)
                {
                    file.WriteRaw(blocks[i]);
                }
                else
                {
                    // The checksum covers every byte before it, its block name included.
                    file.WriteString("Cksum");
                    // file.ToArray() is taken after the block name is written, so the CRC covers
                    // it. Blocks listed after Cksum are not covered.
                    file.WriteUInt16(Crc16(file.ToArray()));
                }
            }
            return file.ToArray();
        }

        /// <summary>
        /// The size in bytes of the FxdParams block as SorFileToBytes writes it.
        /// </summary>
        public static int GetFixedBlockSize(SOR_FXD fixedParams)
        {
            // The whole block is written just to measure it, so this costs as much as writing it.
            return WriteFixed(fixedParams).Length;
        }

        /// <summary>
        /// The size in bytes of the DataPts block as SorFileToBytes writes it.
        /// </summary>
        public static int GetDataBlockSize(SOR_DAT dataPoints)
        {
            return WriteData(dataPoints).Length;
        }

        private static byte[] WriteGeneral(SOR_GEN g)
        {
            SorWriter w = new SorWriter();
            w.WriteString(g.strGeneralID ?? "GenParams");
            w.WriteBytes(g.bLanguageCode, 2);
            w.WriteString(g.strCableID);
            w.WriteString(g.strFiberID);
            w.WriteInt16(g.sFiberType);
            w.WriteInt16(g.sNominalWavelength);
            w.WriteString(g.strOriginatingLocation);
            w.WriteString(g.strTerminatingLocation);
            w.WriteString(g.strCableCode);
            w.WriteBytes(g.bCurDataFlag, 2);
            w.WriteInt32(g.iUserOffset);
            w.WriteInt32(g.iUserOffsetDis);
            w.WriteString(g.strOperator);
            w.WriteString(g.strComment);
            return w.ToArray();
        }

        private static byte[] WriteSupplier(SOR_SUP s)
        {
            SorWriter w = new SorWriter();
            w.WriteString(s.strSupplierID ?? "SupParams");
            w.WriteString(s.strSupplierName);
            w.WriteString(s.strMainframeID);
            w.WriteString(s.strMainframeSerNum);
            w.WriteString(s.strOpticalModuleID);
            w.WriteString(s.strOpticalModuleSerNum);
            w.WriteString(s.strSoftwareRevision);
            w.WriteString(s.strOther);
            return w.ToArray();
        }

        private static byte[] WriteFixed(SOR_FXD f)
        {
            SorWriter w = new SorWriter();
            w.WriteString(f.strFixedID ?? "FxdParams");
            w.WriteUInt32(f.uiDateTimeStamp);
            w.WriteBytes(f.bDistanceUints, 2);
            w.WriteInt16(f.sActualWavelength);
            w.WriteInt32(f.iAcqOffset);
            w.WriteInt32(f.iAcqOffsetDis);
            w.WriteInt16(f.sPulseWidthsUsedTotalNum);
            // An array shorter than its count field throws IndexOutOfRangeException. Entries
            // beyond the count are not written.
            for (int i = 0; i < f.sPulseWidthsUsedTotalNum; i++) w.WriteInt16(f.sPulseWidthsUsed[i]);
            for (int i = 0; i < f.sPulseWidthsUsedTotalNum; i++) w.WriteInt32(f.iDataSpacing[i]);
            for (int i = 0; i < f.sPulseWidthsUsedTotalNum; i++) w.WriteInt32(f.iDataPointsNum[i]);
            w.WriteInt32(f.iGroupIndex);
            w.WriteInt16((short)f.sBackscatterCoef);
            w.WriteInt32(f.iAveragesNum);
            w.WriteUInt16(f.usAverageTime);
            w.WriteInt32(f.iAcqRange);
            w.WriteInt32(f.iAcqRangeDis);
            w.WriteInt32(f.iFrontPanelOffset);
            w.WriteUInt16(f.usNoiseFloorLevel);
            w.WriteInt16(f.sNoiseFloorScaleFactor);
            w.WriteUInt16(f.usPowerOffsetFirstPoint);
            w.WriteUInt16(f.usLossThreshold);
            w.WriteUInt16(f.usReflectanceThreshold);
            w.WriteUInt16(f.usEndofFiberThreshold);
            w.WriteBytes(f.bTraceType, 2);
            w.WriteInt32(f.pWndCoordinate.iWC1);
            w.WriteInt32(f.pWndCoordinate.iWC2);
            w.WriteInt32(f.pWndCoordinate.iWC3);
            w.WriteInt32(f.pWndCoordinate.iWC4);
            return w.ToArray();
        }

        private static byte[] WriteEvents(SOR_EVT e)
        {
            SorWriter w = new SorWriter();
            w.WriteString(e.strEventID ?? "KeyEvents");
            w.WriteInt16(e.sKeyEventTotalNum);
            for (int i = 0; i < e.sKeyEventTotalNum; i++)
            {
                SOR_EVT_INFO k = e.pKeyEventInfo[i];
                w.WriteInt16(k.sEventNum);
                w.WriteInt32(k.iEventPropagationTime);
                w.WriteInt16(k.sAttenuationCoef);
                w.WriteInt16(k.sEventLoss);
                w.WriteInt32(k.iEventReflectance);
                w.WriteBytes(k.bEventCode, 6);
                w.WriteBytes(k.bLossMeasurementTech, 2);
                w.WriteInt32(k.iMarkerLoca1);
                w.WriteInt32(k.iMarkerLoca2);
                w.WriteInt32(k.iMarkerLoca3);
                w.WriteInt32(k.iMarkerLoca4);
                w.WriteInt32(k.iMarkerLoca5);
                w.WriteString(k.strComment);
            }
            w.WriteInt32(e.iEndtoEndLoss);
            w.WriteInt32(e.pETEMarkerPos.iStartPosition);
            w.WriteInt32(e.pETEMarkerPos.iFinishPosition);
            w.WriteUInt16(e.usOpticalReturnLoss);
            w.WriteInt32(e.pORLMarkerPos.iStartPosition);
            w.WriteInt32(e.pORLMarkerPos.iFinishPosition);
            return w.ToArray();
        }

        private static byte[] WriteLink(SOR_LNK l)
        {
            SorWriter w = new SorWriter();
            w.WriteString(l.strLinkID ?? "LnkParams");
            w.WriteInt16(l.sLandmarksTotalNum);
            for (int i = 0; i < l.sLandmarksTotalNum; i++)
            {
                SOR_LNK_LANDMARKINFO m = l.pLandmarkInfo[i];
                w.WriteInt16(m.sLandmarkNum);
                w.WriteBytes(m.bLandmarkCode, 2);
                w.WriteInt32(m.iLandmarkLocation);
                w.WriteInt16(m.sRelatedEventNum);
                w.WriteInt32(m.iGpsLongitude);
                w.WriteInt32(m.iGpsLatitude);
                w.WriteInt16(m.sFiberCorrectionFactor);
                w.WriteInt32(m.iSheathMarkerEnteringLandmark);
                w.WriteInt32(m.iSheathMarkerLeavingLandmark);
                w.WriteBytes(m.bUintsOfSML, 2);
                w.WriteInt16(m.sModeFieldDiameterLeavingLandmark);
                w.WriteString(m.strComment);
            }
            return w.ToArray();
        }

        private static byte[] WriteData(SOR_DAT d)
        {
            SorWriter w = new SorWriter();
            w.WriteString(d.strDataPointsID ?? "DataPts");
            w.WriteInt32(d.iDataPointsTotalNum);
            w.WriteInt16(d.sScaleFactorsUsedTotalNum);
            for (int i = 0; i < d.sScaleFactorsUsedTotalNum; i++)
            {
                SOR_DAT_SCALEFACTORINFO s = d.pScaleFactorInfo[i];
                w.WriteInt32(s.iDataPointsUsingSFTotalNum);
                w.WriteInt16(s.sScaleFactor);
                // As with the other counts, iDataPointsUsingSFTotalNum rules here, not
                // usDSFni.Length.
                for (int j = 0; j < s.iDataPointsUsingSFTotalNum; j++)
                {
                    w.WriteUInt16(s.usDSFni[j]);
                }
            }
            return w.ToArray();
        }

        private class SorWriter
        {
            private readonly MemoryStream ms = new MemoryStream();

            public void WriteRaw(byte[] b) { ms.Write(b, 0, b.Length); }
            public void WriteInt16(short v) { WriteRaw(BitConverter.GetBytes(v)); }
            public void WriteUInt16(ushort v) { WriteRaw(BitConverter.GetBytes(v)); }
            public void WriteInt32(int v) { WriteRaw(BitConverter.GetBytes(v)); }
            public void WriteUInt32(uint v) { WriteRaw(BitConverter.GetBytes(v)); }

            /// <summary>
            /// Exactly n bytes: a shorter or missing array is padded with zeros.
            /// </summary>
            public void WriteBytes(byte[] b, int n)
            {
                byte[] fixedBytes = new byte[n];
                if (b != null)
                {
                    Buffer.BlockCopy(b, 0, fixedBytes, 0, Math.Min(n, b.Length));
                }
                WriteRaw(fixedBytes);
            }

            public void WriteString(string s)
            {
                WriteRaw(TextEncoding.GetBytes(s ?? ""));
                ms.WriteByte(0);
            }

            public byte[] ToArray() { return ms.ToArray(); }
        }

        /// <summary>
        /// CRC-16/CCITT (polynomial 0x1021, start 0xFFFF), the checksum of the Cksum block.
        /// </summary>
        private static ushort Crc16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                // The byte enters the high half of the register, most significant bit first, with
                // no reflection and no final XOR. With these settings the ASCII text "123456789"
                // gives 0x29B1.
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// The file's date stamp (seconds since 1970-01-01 UTC) as local time.
        /// </summary>
        public static DateTime myGetTime(string timeStamp)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // long.Parse throws FormatException on anything but an integer. The result is local
            // time, so it depends on the machine's time zone. For example, "86400" is one day
            // after the epoch in UTC.
            return start.AddSeconds(long.Parse(timeStamp)).ToLocalTime();
        }

        /// <summary>
        /// Thins a polyline to what a picture of the given width can show: where more than two
        /// points fall in one pixel column, only the lowest and highest are kept, in their order.
        /// </summary>
        public static List<PointF> GetPointData(List<PointF> points, int width)
        {
            // At most two points survive per column, so a list already within 2 × width is
            // returned as a copy. Math.Max keeps a width of zero or less from forcing every list
            // through the thinning.
            if (points.Count <= 2 * Math.Max(width, 1))
            {
                return new List<PointF>(points);
            }
            List<PointF> result = new List<PointF>();
            int i = 0;
            while (i < points.Count)
            {
                // Columns are whole units of X, so X is expected in pixels. Only consecutive
                // points are grouped, so X must rise for each column to appear once.
                int column = (int)Math.Floor(points[i].X);
                int low = i, high = i, j = i;
                while (j < points.Count && (int)Math.Floor(points[j].X) == column)
                {
                    if (points[j].Y < points[low].Y) low = j;
                    if (points[j].Y > points[high].Y) high = j;
                    j++;
                }
                // Taking the lower index first keeps the original order. For example, Ys 5, 2, 9,
                // 4 in one column keep 2 and then 9. With a single point, or all Ys equal, low
                // equals high and one point is kept.
                result.Add(points[Math.Min(low, high)]);
                if (low != high)
                {
                    result.Add(points[Math.Max(low, high)]);
                }
                i = j;
            }
            return result;
        }

        /// <summary>
        /// The text cut to fit the width, ending in "..." when it was cut.
        /// </summary>
        public static string DealString(Graphics g, Font font, int width, string text)
        {
            if (g.MeasureString(text, font).Width <= width)
            {
                return text;
            }
            // Characters are removed one at a time from the end, and each try is measured, so long
            // texts cost many MeasureString calls. The result "..." is returned even when it does
            // not fit either.
            for (int len = text.Length - 1; len > 0; len--)
            {
                string cut = text.Substring(0, len) + "...";
                if (g.MeasureString(cut, font).Width <= width)
                {
                    return cut;
                }
            }
            return "...";
        }

        /// <summary>
        /// The line through two points: [0] its value at X = 0, [1] its slope.
        /// </summary>
        public static double[] MultiLineTPA(PointF p1, PointF p2)
        {
            // Two points with the same X give slope 0 and the value p1.Y, not a vertical line. For
            // example, (1, 3) and (3, 7) give [1, 2].
            double slope = p2.X == p1.X ? 0 : (p2.Y - p1.Y) / (double)(p2.X - p1.X);
            return new double[] { p1.Y - slope * p1.X, slope };
        }

        /// <summary>
        /// Least-squares polynomial of the given degree through the first n points: result[k] is
        /// the coefficient of x^k (so for degree 1, [0] is the value at X = 0 and [1] the slope).
        /// </summary>
        public static double[] MultiLineLSA(double[] x, double[] y, int n, int degree)
        {
            int m = degree + 1;
            double[,] a = new double[m, m + 1];
            // This builds the normal equations: a[r, c] is the sum of x^(r+c), and the last column
            // is the sum of x^r · y. Only the first n entries of x and y are used, so both need at
            // least n.
            for (int i = 0; i < n; i++)
            {
                double[] pow = new double[2 * m];
                pow[0] = 1;
                for (int k = 1; k < 2 * m; k++) pow[k] = pow[k - 1] * x[i];
                for (int r = 0; r < m; r++)
                {
                    // For degree 1 and the points (0, 1), (1, 3), (2, 5), the rows are 3a + 3b = 9
                    // and 3a + 5b = 13. These give [1, 2].
                    for (int c = 0; c < m; c++) a[r, c] += pow[r + c];
                    a[r, m] += pow[r] * y[i];
                }
            }
            double[] result = new double[m];
            // Gaussian elimination with partial pivoting; a singular system (too few distinct X)
            // leaves the missing coefficients at 0.
            for (int col = 0; col < m; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < m; r++)
                {
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col])) pivot = r;
                }
                if (Math.Abs(a[pivot, col]) < 1e-12) continue;
                for (int c = 0; c <= m; c++)
                {
                    double t = a[col, c]; a[col, c] = a[pivot, c]; a[pivot, c] = t;
                }
                // Elimination runs in every row, above the pivot as well as below it. The matrix
                // ends up diagonal, so no back substitution follows.
                for (int r = 0; r < m; r++)
                {
                    if (r == col) continue;
                    double f = a[r, col] / a[col, col];
                    for (int c = col; c <= m; c++) a[r, c] -= f * a[col, c];
                }
            }
            for (int k = 0; k < m; k++)
            {
                // With n = 0 every pivot is below the threshold, so every coefficient comes out as
                // 0.
                result[k] = Math.Abs(a[k, k]) < 1e-12 ? 0 : a[k, m] / a[k, k];
            }
            return result;
        }
        #endregion
    }
}
