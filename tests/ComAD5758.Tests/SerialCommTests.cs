using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SerialComm;
using Xunit;

/// <summary>
/// SerialCommClient's frame cutting, fed through a socat pseudo-terminal pair.
/// </summary>
public class SerialCommTests : IDisposable
{
    const string Port = "/dev/ttyUSB32", Peer = "/tmp/serialcomm-test-peer";
    readonly Process socat;

    public SerialCommTests()
    {
        RemoveLinks();
        socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Peer) { UseShellExecute = false });
        for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(Peer)); i++)
            Thread.Sleep(50);
    }

    public void Dispose()
    {
        socat.Kill();
        socat.WaitForExit();
        RemoveLinks();
    }

    /// <summary>A killed socat leaves its links, which may point at another program's pty.</summary>
    static void RemoveLinks()
    {
        File.Delete(Port);
        File.Delete(Peer);
    }

    [Fact]
    public void FramesArrivingTogetherAreEachDispatchedByType()
    {
        var commands = new BlockingCollection<byte[]>();
        var streams = new BlockingCollection<byte[]>();
        using (var client = new SerialCommClient(Port, "1500000"))
        using (var peer = new FileStream(Peer, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
        {
            client.OnCmdQueryReceiving += (s, e) => commands.Add(e.Response);
            client.OnStreamReceiving += (s, e) => streams.Add(e.Response);
            Assert.True(client.OpenConnection());
            // A stray byte, then a stream frame, a NACK and an ACK in one write.
            byte[] bytes = { 0x55, 0x7E, 0, 6, 0xFD, 1, 2, 0, 0, 0x7E, 0, 6, 0xFE, 3, 4, 0, 0, 0x7E, 0, 6, 0xFF, 5, 6, 0, 0 };
            peer.Write(bytes, 0, bytes.Length);
            peer.Flush();

            byte[] frame;
            Assert.True(streams.TryTake(out frame, 2000));
            Assert.Equal(new byte[] { 0x7E, 0, 6, 0xFD, 1, 2, 0, 0 }, frame);
            Assert.True(commands.TryTake(out frame, 2000));
            Assert.Equal(new byte[] { 0x7E, 0, 6, 0xFF, 5, 6, 0, 0 }, frame);
            Assert.False(commands.TryTake(out frame, 200));
        }
    }
}
