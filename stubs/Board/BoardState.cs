// Stand-in for the AD5758 8-channel board (a device): the state behind its serial commands.
// Eight DUTs with their registers, a HW-reset table each, output, loop and latched faults; a 16 MB
// SPI flash (data log at 0x000000, config at 0xFE0000, fault log at 0xFF0000, each log a big-endian
// byte count followed by the records). Readings are worked out from that state, none are canned.
using System;
using System.Collections.Generic;

namespace Board
{
    public class BoardState
    {
        public const int NumDuts = 8, NumRegs = 29;
        public const int DAC_INPUT = 0x01, DAC_OUTPUT = 0x02, DAC_CONFIG = 0x06, CONFIG2 = 0x0C;
        public const int DIGITAL_DIAG_RESULTS = 0x14, ANALOG_DIAG_RESULTS = 0x15;
        public const uint DataLog = 0x000000, ConfigArea = 0xFE0000, FaultLog = 0xFF0000;
        const ushort RESET_OCCURRED = 1 << 13, CAL_MEM_REFRESHED = 1 << 15;

        public class Dut
        {
            public ushort[] Regs = new ushort[NumRegs];
            public ushort?[] ResetTable = new ushort?[NumRegs];
            public bool Initialised, LoopRunning;
            public ushort UpTime, UpCode, DownTime, DownCode;
            public DateTime LoopStart;
            public ushort AnalogFaults, DigitalFaults = RESET_OCCURRED;
            public double Temperature = 25.0, Supply = 5.43;
        }

        public readonly Dut[] Duts = new Dut[NumDuts];
        public ushort LoopPeriod = 100;
        public byte LogTarget;
        readonly Dictionary<uint, byte[]> flashBlocks = new Dictionary<uint, byte[]>();

        public BoardState()
        {
            for (int i = 0; i < NumDuts; i++)
                Duts[i] = new Dut();
            InitLogs();
        }

        // ---- registers ----
        public ushort ReadReg(int dut, int addr)
        {
            if (addr == DIGITAL_DIAG_RESULTS) return (ushort)(Duts[dut].DigitalFaults | CAL_MEM_REFRESHED);
            if (addr == ANALOG_DIAG_RESULTS) return Duts[dut].AnalogFaults;
            return Duts[dut].Regs[addr];
        }

        public void WriteReg(int dut, int addr, ushort value)
        {
            Duts[dut].Regs[addr] = value;
            if (addr == DAC_INPUT)
                Duts[dut].Regs[DAC_OUTPUT] = value;
        }

        public void SetOutput(int dut, ushort code)
        {
            WriteReg(dut, DAC_INPUT, code);
        }

        /// <summary>Every DUT back to power-on registers, then its HW-reset table written in.</summary>
        public void HwReset()
        {
            foreach (Dut d in Duts)
            {
                d.Regs = new ushort[NumRegs];
                for (int a = 0; a < NumRegs; a++)
                    if (d.ResetTable[a].HasValue) d.Regs[a] = d.ResetTable[a].Value;
                d.Initialised = d.LoopRunning = false;
                d.DigitalFaults |= RESET_OCCURRED;
            }
        }

        /// <summary>32-bit status: analog diagnostic word low, digital diagnostic word high.</summary>
        public uint Status(int dut)
        {
            return (uint)ReadReg(dut, ANALOG_DIAG_RESULTS) | (uint)ReadReg(dut, DIGITAL_DIAG_RESULTS) << 16;
        }

        /// <summary>Summary byte of a status record: bit 0 watchdog, bit 1 analog, bit 2 digital.</summary>
        public byte Summary(int dut)
        {
            Dut d = Duts[dut];
            return (byte)(((d.DigitalFaults & 0x0C00) != 0 ? 1 : 0) | (d.AnalogFaults != 0 ? 2 : 0) | ((d.DigitalFaults & 0x13FF) != 0 ? 4 : 0));
        }

        public void RaiseFault(int dut, ushort analog, ushort digital)
        {
            Duts[dut].AnalogFaults |= analog;
            Duts[dut].DigitalFaults |= digital;
            AppendLog(FaultLog, FaultLog + 16, Words(dut, analog, digital, TempRaw(dut)));
        }

        public void ClearFaults(int dut)
        {
            Duts[dut].AnalogFaults = Duts[dut].DigitalFaults = 0;
        }

        // ---- output, supply and temperature ----
        static readonly double[,] Ranges =
        {
            { 0, 5 }, { 0, 10 }, { -5, 5 }, { -10, 10 }, { 0, 10 }, { 0, 10 }, { 0, 10 }, { 0, 10 },
            { 0, 20 }, { 0, 24 }, { 4, 20 }, { -20, 20 }, { -24, 24 }, { -1, 22 }, { 0, 20 }, { 0, 20 }
        };

        /// <summary>Output code now: the DAC code, or the up/down codes of a sequencing loop.</summary>
        ushort Code(Dut d, DateTime now)
        {
            if (!d.Initialised) return 0;
            if (d.LoopRunning && d.UpTime + d.DownTime > 0)
            {
                double t = (now - d.LoopStart).TotalMilliseconds % (d.UpTime + d.DownTime);
                return t < d.UpTime ? d.UpCode : d.DownCode;
            }
            return d.Regs[DAC_OUTPUT];
        }

        /// <summary>Moves a DUT's supply and die temperature on to the time given. Current ranges
        /// drive a 300 ohm load, voltage ranges a 1 kohm load; CONFIG2 bits 5-7 all set select PPC
        /// (supply 5.43 V + 0.743 V per step of bits 0-4), otherwise the supply tracks the load
        /// with 4.4 V headroom (DPC). Die heating 45 C/W with a 2 s time constant.</summary>
        public void Update(int dut, DateTime now, double seconds)
        {
            Dut d = Duts[dut];
            int range = d.Regs[DAC_CONFIG] & 0x0F;
            double value = Ranges[range, 0] + (Ranges[range, 1] - Ranges[range, 0]) * Code(d, now) / 65536.0;
            double milliAmps = value;                      // into 1 kohm, mA equals V
            double loadVolts = range >= 8 ? value * 0.3 : value;
            ushort config2 = d.Regs[CONFIG2];
            if ((config2 & 0xE0) == 0xE0)
                d.Supply = 5.43 + 0.743 * (config2 & 0x1F);
            else
                d.Supply = Math.Min(25.67, Math.Max(5.43, Math.Abs(loadVolts) + 4.4));
            double watts = 0.03 + (d.Initialised ? Math.Abs(milliAmps) / 1000.0 * Math.Max(0, d.Supply - Math.Abs(loadVolts)) : 0);
            d.Temperature += (25.0 + 45.0 * watts - d.Temperature) * (1 - Math.Exp(-seconds / 2.0));
        }

        /// <summary>12-bit reading on a 2.5 V scale, the inverse of the GUI's temperature formula.</summary>
        public ushort TempRaw(int dut)
        {
            return (ushort)Math.Round((307 - Duts[dut].Temperature) / 153.5 * 4096 / 2.5);
        }

        /// <summary>Supply reading through a 1/15 divider on the 2.5 V, 12-bit ADC, rounded up so
        /// that the lowest supply (5.43 V) never reads below itself.</summary>
        public ushort SupplyRaw(int dut)
        {
            return (ushort)Math.Ceiling(Duts[dut].Supply / 15 / 2.5 * 4096);
        }

        /// <summary>Payload of one status frame: 4-byte time (ms), 4-byte count, N, then 11 bytes per
        /// running channel: index, summary, temperature and supply (low byte first), analog and
        /// digital fault words (high byte first), one spare byte.</summary>
        public byte[] StreamPayload(uint ms, uint count, List<int> running)
        {
            var p = new List<byte>(BitConverter.GetBytes(ms));
            p.AddRange(BitConverter.GetBytes(count));
            p.Add((byte)running.Count);
            foreach (int dut in running)
            {
                p.Add((byte)dut);
                p.Add(Summary(dut));
                p.AddRange(BitConverter.GetBytes(TempRaw(dut)));
                p.AddRange(BitConverter.GetBytes(SupplyRaw(dut)));
                p.AddRange(Words(ReadReg(dut, ANALOG_DIAG_RESULTS), ReadReg(dut, DIGITAL_DIAG_RESULTS)));
                p.Add(0);
            }
            return p.ToArray();
        }

        /// <summary>A loop tick that logs to flash: temperature and supply readings per channel.</summary>
        public void LogReadings(List<int> running)
        {
            foreach (int dut in running)
                AppendLog(DataLog, DataLog + 4, Words(TempRaw(dut), SupplyRaw(dut)));
        }

        public static byte[] Words(params int[] words)
        {
            var b = new byte[words.Length * 2];
            for (int i = 0; i < words.Length; i++)
            {
                b[2 * i] = (byte)(words[i] >> 8);
                b[2 * i + 1] = (byte)words[i];
            }
            return b;
        }

        // ---- flash ----
        public byte ReadFlash(uint addr)
        {
            byte[] block;
            return flashBlocks.TryGetValue(addr >> 16, out block) ? block[addr & 0xFFFF] : (byte)0xFF;
        }

        public void WriteFlash(uint addr, byte value)
        {
            byte[] block;
            if (!flashBlocks.TryGetValue(addr >> 16, out block))
            {
                block = new byte[0x10000];
                for (int i = 0; i < block.Length; i++) block[i] = 0xFF;
                flashBlocks[addr >> 16] = block;
            }
            block[addr & 0xFFFF] = value;
        }

        /// <summary>Erases 64 KB blocks first..last; a log whose header got erased restarts empty.</summary>
        public void EraseBlocks(uint first, uint last)
        {
            for (uint b = first; b <= last; b++)
                flashBlocks.Remove(b);
            InitLogs();
        }

        void InitLogs()
        {
            foreach (uint log in new[] { DataLog, FaultLog })
                if (ReadU32(log) == 0xFFFFFFFF)
                    WriteU32(log, 0);
        }

        void AppendLog(uint header, uint start, byte[] record)
        {
            uint size = ReadU32(header);
            for (uint i = 0; i < record.Length; i++)
                WriteFlash(start + size + i, record[i]);
            WriteU32(header, size + (uint)record.Length);
        }

        uint ReadU32(uint addr)
        {
            return (uint)(ReadFlash(addr) << 24 | ReadFlash(addr + 1) << 16 | ReadFlash(addr + 2) << 8 | ReadFlash(addr + 3));
        }

        void WriteU32(uint addr, uint value)
        {
            for (int i = 0; i < 4; i++)
                WriteFlash(addr + (uint)i, (byte)(value >> (24 - 8 * i)));
        }

        /// <summary>Every DUT's registers 0..28, high byte first, into the config area.</summary>
        public void StoreConfig()
        {
            uint addr = ConfigArea;
            for (int dut = 0; dut < NumDuts; dut++)
                for (int a = 0; a < NumRegs; a++)
                    foreach (byte b in Words(Duts[dut].Regs[a]))
                        WriteFlash(addr++, b);
        }
    }
}
