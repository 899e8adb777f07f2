/*
 * Exercises AD5758Client against the board process that BoardFixture starts: connection, firmware
 * info, streamed status records, registers, faults, restore after hardware reset, flash, log files
 * and argument checks. Every test shares the fixture's one client and link, so register, flash and
 * loop settings carry over between tests. Tests that turn logging on set it back afterwards, and
 * register tests write a value before reading it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ComAD5758;
using Xunit;

/// <summary>
/// AD5758Client's public calls through SerialCommClient and the board stand-in.
/// </summary>
[Collection("board")]
public class ClientTests
{
    const byte DAC_OUTPUT = 0x02, DAC_CONFIG = 0x06, CONFIG2 = 0x0C;
    readonly BoardFixture board;
    readonly AD5758Client client;

    public ClientTests(BoardFixture board)
    {
        this.board = board;
        client = board.Client;
    }

    /// <summary>Waits for a status frame holding the channel's record, parsed at the offsets the
    /// GUI reads (byte 8 the record count, 11-byte records from byte 9); null when none comes.</summary>
    byte[] NextRecord(int channel)
    {
        // Each stream event hands over one frame, and the blocking collection lets the test thread
        // wait for frames raised on the client's event.
        var frames = new BlockingCollection<byte[]>();
        EventHandler<AD5758Client.StreamAD5758DataEventArgs> handler = (s, e) =>
        {
            byte[] data;
            if (e.Response.TryDequeue(out data)) frames.Add(data);
        };
        client.OnAD5758StreamReceiving += handler;
        try
        {
            byte[] frame;
            // Takes up to 30 frames, waiting at most a second for each, and stops at the first
            // wait that times out. Records sit at 9 + 11k, so the second record starts at byte 20,
            // and a record's first byte is its channel.
            for (int n = 0; n < 30 && frames.TryTake(out frame, 1000); n++)
                for (int k = 0; k < frame[8]; k++)
                    if (frame[9 + 11 * k] == channel)
                        return frame.Skip(9 + 11 * k).Take(11).ToArray();
            return null;
        }
        finally
        {
            // Unsubscribing in finally keeps later tests from getting frames through this handler.
            client.OnAD5758StreamReceiving -= handler;
        }
    }

    static string[] LogValues(string pattern)
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "AD5758_Log");
        // Picks the newest matching file and deletes it after reading, so the next call finds its
        // own run's file; with no match, Last throws. The first six lines are skipped, and each
        // remaining line is read as one value.
        string file = new DirectoryInfo(folder).GetFiles(pattern).OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
        string[] lines = File.ReadAllLines(file);
        File.Delete(file);
        return lines.Skip(6).ToArray();
    }

    [Fact]
    public void FirmwareInfoIsTheBoardsWords()
    {
        Assert.Equal(new ushort[] { 0x5758, 0xE803 }, client.GetFWVersion());
    }

    [Fact]
    public void ReconnectAndASecondConnectKeepTheLinkWorking()
    {
        // A reconnect followed by a second Connect on the open port must still leave writes and
        // reads working.
        client.Reconnect();
        Assert.Equal(0x5758, client.GetFWVersion()[0]);
        client.Connect(BoardFixture.Port, "1500000", "8", "2", "None");
        client.WriteRegister(2, CONFIG2, 0x00E0);
        Assert.Equal(0x00E0, client.ReadRegister(2, CONFIG2));
    }

    [Fact]
    public void RunningLoopStreamsTemperatureAndSupply()
    {
        client.SetLoopConfig(100, 0, 0);
        client.StartLoop(true, 3);
        byte[] record = NextRecord(3);
        client.StartLoop(false, 3);
        // Bytes 2-3 and 4-5 are read low byte first, so a reading of 2048 gives 115.125 °C and
        // 18.75 V.
        double celsius = ((record[2] | record[3] << 8) * 2.5 / 4096) * (-153.5) + 307;
        double volts = (record[4] | record[5] << 8) / 4096.0 * 2.5 * 15;
        Assert.InRange(celsius, 20, 80);
        Assert.InRange(volts, 5.4, 26);
    }

    [Fact]
    public void SequencingLoopRunsUntilStopped()
    {
        client.SetLoopConfig(50, 0, 0);
        client.StartLoopSeq(true, true, 100, 0xFFFF, 100, 0);
        Assert.NotNull(NextRecord(1));
        client.StartLoopSeq(false, true, 0, 0, 0, 0);
        // The pause lets frames sent before the stop pass, so NextRecord's one-second wait sees
        // only what comes after it.
        Thread.Sleep(200);
        Assert.Null(NextRecord(1));
    }

    [Fact]
    public void RegisterWriteReadAndReadAllIntoTheMap()
    {
        client.WriteRegister(2, CONFIG2, 0x00F8);
        Assert.Equal(0x00F8, client.ReadRegister(2, CONFIG2));

        // Clearing the map makes the later lookup depend on GetRegisterList and ReadAllRegisters
        // alone.
        client.ReisterMap.Reg.Clear();
        client.GetRegisterList(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @".\Resources\AD5758.xml"));
        client.ReadAllRegisters(2);
        ushort value;
        Assert.True(client.ReisterMap.GetSpiRegValue(client.ReisterMap, "CONFIG2", out value));
        Assert.Equal(0x00F8, value);

        // A refused channel must leave the values already read into the map unchanged.
        Assert.Throws<ApplicationException>(() => client.ReadAllRegisters(9));
        client.ReisterMap.GetSpiRegValue(client.ReisterMap, "CONFIG2", out value);
        Assert.Equal(0x00F8, value);
    }

    [Fact]
    public void StatusShowsARaisedFaultUntilCleared()
    {
        board.Console("fault 4 0080", "fault on channel 4");
        // Only the low 16 bits are compared, which is where the injected 0x0080 fault shows.
        Assert.Equal(0x0080u, client.ReadStatusRegister(4) & 0xFFFF);
        client.ClearFaults(4);
        Assert.Equal(0u, client.ReadStatusRegister(4) & 0xFFFF);
    }

    [Fact]
    public void PpcAndDacValuesReachTheDut()
    {
        client.SetPpcValue(5, 24);
        client.SetDacValue(5, 0x8000);
        Assert.Equal(0x00F8, client.ReadRegister(5, CONFIG2));
        Assert.Equal(0x8000, client.ReadRegister(5, DAC_OUTPUT));
    }

    [Fact]
    public void HwResetRestoresTheReadBackAndWrittenBackRegisters()
    {
        client.WriteRegister(6, DAC_CONFIG, 0x0108);
        client.HWResRegReadBack(6);
        client.HWResRegWriteFW(6, CONFIG2, 0x00A0);
        // DAC_CONFIG is cleared before the reset, so reading 0x0108 afterwards shows the reset
        // restored the value that HWResRegReadBack captured.
        client.WriteRegister(6, DAC_CONFIG, 0);
        client.HwReset();
        Assert.Equal(0x0108, client.ReadRegister(6, DAC_CONFIG));
        Assert.Equal(0x00A0, client.ReadRegister(6, CONFIG2));
    }

    [Fact]
    public void FlashWriteReadEraseAndStore()
    {
        byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8 };
        // Erasing block 0x10 must cover address 0x100000, since the erased bytes read back as 0xFF
        // there.
        client.EraseFlashBlock(0x10);
        client.WriteToFlash(0x100000, data, 8);
        Assert.Equal(data, client.ReadFromFlash(0x100000, 8));
        client.EraseFlashBlock(0x10);
        Assert.Equal(Enumerable.Repeat((byte)0xFF, 8), client.ReadFromFlash(0x100000, 8));

        client.WriteRegister(0, CONFIG2, 0x00E5);
        client.StoreConfigInFlash();
        // Stored configuration sits at 0xFE0000 with two bytes per register, high byte first, so
        // CONFIG2 at 0x0C lands at 0xFE0018 as 00 E5.
        Assert.Equal(new byte[] { 0x00, 0xE5 }, client.ReadFromFlash(0xFE0000 + 2 * CONFIG2, 2));
        client.EraseConfigFlash();
        Assert.Equal(new byte[] { 0xFF, 0xFF }, client.ReadFromFlash(0xFE0000 + 2 * CONFIG2, 2));
    }

    [Fact]
    public void DataLogGoesToTheDesktopOneWordALine()
    {
        client.EraseResultsFlash();
        client.ApplyConfig(WriteSetup(), 0x8000, 0);
        client.SetLoopConfig(100, 0, 1);
        client.StartLoop(true, 0);
        Thread.Sleep(450);
        client.StartLoop(false, 0);
        // The third argument is 1 only while this test logs, and it goes back to 0 for the tests
        // that follow.
        client.SetLoopConfig(100, 0, 0);
        byte[] header = client.ReadFromFlash(0, 4);
        byte[] first = client.ReadFromFlash(4, 2);

        client.ReadADCFlash();
        string[] values = LogValues("AD5758_EMC_*.log");
        // Byte 3 of the flash header is taken as the data length in bytes, so the value count is
        // header[3] / 2. The first word sits big-endian at address 4, so bytes 0x12 0x34 would log
        // as 4660.
        Assert.Equal(header[3] / 2, values.Length);
        Assert.Equal((first[0] << 8 | first[1]).ToString(), values[0]);
    }

    [Fact]
    public void FaultLogGoesToTheDesktopOneWordALine()
    {
        client.EraseFaultFlash();
        board.Console("fault 7 0040", "fault on channel 7");
        client.ClearFaults(7);

        client.ReadFaultFlash();
        string[] values = LogValues("AD5758_EMC_Fault*.log");
        // The first two logged values are the channel, 7, and the raised fault 0x0040, written as
        // 64.
        Assert.Equal(new[] { "7", "64" }, values.Take(2));
        Assert.Equal(4, values.Length);
    }

    static string WriteSetup()
    {
        string file = Path.Combine(Path.GetTempPath(), "ad5758-setup.xml");
        File.WriteAllText(file, "<setup><register><name>DAC_CONFIG</name><address>06</address><value>0108</value></register>"
                              + "<register><name>CONFIG2</name><address>0C</address><value>00A0</value></register></setup>");
        return file;
    }

    [Fact]
    public void ApplyConfigWritesTheFileThenInitialisesTheOutput()
    {
        client.ApplyConfig(WriteSetup(), 0x4000, 1);
        Assert.Equal(0x0108, client.ReadRegister(1, DAC_CONFIG));
        Assert.Equal(0x00A0, client.ReadRegister(1, CONFIG2));
        Assert.Equal(0x4000, client.ReadRegister(1, DAC_OUTPUT));
    }

    [Fact]
    public void ArgumentChecksRefuseBeforeSending()
    {
        // The first pause lets earlier board output finish, so the line count is a fixed baseline.
        // An unchanged count after the second pause shows that none of the refused calls reached
        // the board.
        Thread.Sleep(300);
        int printed = board.LineCount;
        Assert.Throws<ApplicationException>(() => client.ReadRegister(9, 0));
        Assert.Throws<ApplicationException>(() => client.WriteRegister(0, 29, 0));
        Assert.Throws<ApplicationException>(() => client.SetLoopConfig(1001, 0, 0));
        Assert.Throws<ApplicationException>(() => client.WriteToFlash(0, new byte[9], 9));
        Assert.Throws<ApplicationException>(() => client.ReadFromFlash(0x1000000, 1));
        Thread.Sleep(200);
        Assert.Equal(printed, board.LineCount);
    }
}
