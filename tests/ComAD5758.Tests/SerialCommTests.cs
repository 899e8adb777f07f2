/*
 * Drives SerialCommClient and AD5758Client against a socat pseudo-terminal pair. The client opens
 * the Port link, while the test writes raw bytes to the Peer link or reads queries from it. The
 * constructor starts a fresh socat for each test, and Dispose kills it and deletes both links; the
 * unplug test calls Dispose and Plug itself mid-test so the port vanishes and comes back. Frames
 * and events cross from the client's threads to the test through BlockingCollections read with
 * timeouts, so a missing frame fails an assertion instead of hanging the run.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SerialComm;
using Xunit;

/// <summary>
/// SerialCommClient's frame cutting and port check, and AD5758Client's reply matching, fed through a
/// socat pseudo-terminal pair whose other end the test plays.
/// </summary>
public class SerialCommTests : IDisposable
{
    /// <summary>
    /// Both are symlinks socat creates to its two ptys, so the client is handed a device-style
    /// path.
    /// </summary>
    const string Port = "/dev/ttyUSB32", Peer = "/tmp/serialcomm-test-peer";

    Process socat;

    public SerialCommTests()
    {
        Plug();
    }

    /// <summary>
    /// Deletes stale links first, then polls up to 100 times at 50 ms, about 5 seconds, for socat
    /// to create both; if they never appear it returns anyway and the later open fails.
    /// </summary>
    void Plug()
    {
        RemoveLinks();
        socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Peer) { UseShellExecute = false });
        for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(Peer)); i++)
            Thread.Sleep(50);
    }

    public void Dispose()
    {
        // Waiting for the exit before the links are deleted ensures the killed socat is gone
        // first.
        socat.Kill();
        socat.WaitForExit();
        RemoveLinks();
    }

    static FileStream OpenPeer(FileAccess access)
    {
        // A buffer size of 1 turns FileStream buffering off, so each Write goes to the pty at
        // once.
        return new FileStream(Peer, FileMode.Open, access, FileShare.ReadWrite, 1);
    }

    /// <summary>A killed socat leaves its links, which may point at another program's pty.</summary>
    static void RemoveLinks()
    {
        // File.Delete does nothing for a missing path, so this also works before the first socat
        // ever ran.
        File.Delete(Port);
        File.Delete(Peer);
    }

    [Fact]
    public void FramesArrivingTogetherAreEachDispatchedByType()
    {
        var commands = new BlockingCollection<byte[]>();
        var streams = new BlockingCollection<byte[]>();
        using (var client = new SerialCommClient(Port, "1500000"))
        using (var peer = OpenPeer(FileAccess.Write))
        {
            client.OnCmdQueryReceiving += (s, e) => commands.Add(e.Response);
            client.OnStreamReceiving += (s, e) => streams.Add(e.Response);
            // The port must be open before the peer writes, or nothing is reading the bytes.
            Assert.True(client.OpenConnection());
            // A stray byte, start bytes with a length too short and too long for a frame, then a
            // stream frame, a NACK and an ACK in one write.
            byte[] bytes = { 0x55, 0x7E, 0, 1, 0x7E, 0xFF, 0xFF, 0x7E, 0, 6, 0xFD, 1, 2, 0, 0, 0x7E, 0, 6, 0xFE, 3, 4, 0, 0, 0x7E, 0, 6, 0xFF, 5, 6, 0, 0 };
            peer.Write(bytes, 0, bytes.Length);
            peer.Flush();

            byte[] frame;
            Assert.True(streams.TryTake(out frame, 2000));
            // The delivered frame keeps its leading 0x7E and the two bytes after it, eight bytes
            // in all.
            Assert.Equal(new byte[] { 0x7E, 0, 6, 0xFD, 1, 2, 0, 0 }, frame);
            Assert.True(commands.TryTake(out frame, 2000));
            Assert.Equal(new byte[] { 0x7E, 0, 6, 0xFF, 5, 6, 0, 0 }, frame);
            // Nothing more reaches the command handler within 200 ms, so the stray byte, the
            // bad-length starts and the NACK produced no command frame.
            Assert.False(commands.TryTake(out frame, 200));
        }
    }

    [Fact]
    public void APortThatDoesNotOpenClosesQuietly()
    {
        // No link is made at this path, so OpenConnection fails and disposing the never-opened
        // client must not throw.
        using (var client = new SerialCommClient("/dev/ttyUSB39"))
            Assert.False(client.OpenConnection());
    }

    [Fact]
    public void AnUnpluggedPortIsReportedAndOpenedAgainWhenItComesBack()
    {
        var events = new BlockingCollection<string>();
        var commands = new BlockingCollection<byte[]>();
        using (var client = new SerialCommClient(Port))
        {
            client.OnDeviceDisconnected += name => events.Add("disconnected");
            client.OnDeviceConnected += name => events.Add("connected");
            client.OnCmdQueryReceiving += (s, e) => commands.Add(e.Response);
            Assert.True(client.OpenConnection());
            // Runs the fixture's teardown while the client still holds the port; the closing
            // Dispose later kills the socat started by Plug below.
            Dispose(); // unplugged: socat and its links are gone
            string seen;
            Assert.True(events.TryTake(out seen, 5000));
            Assert.Equal("disconnected", seen);
            // Recreates the links at the same paths, backed by a new pty.
            Plug();
            Assert.True(events.TryTake(out seen, 5000));
            Assert.Equal("connected", seen);

            using (var peer = OpenPeer(FileAccess.Write))
                peer.Write(new byte[] { 0x7E, 0, 6, 0xFF, 5, 6, 0, 0 }, 0, 8);
            byte[] frame;
            Assert.True(commands.TryTake(out frame, 2000));
            // No further event within 3.5 s: the reconnect is not repeated or followed by a false
            // disconnect; seen serves as the failure message.
            Assert.False(events.TryTake(out seen, 3500), seen);
        }
    }

    [Fact]
    public void AReplyThatCameAfterItsQueryIsNotTakenForTheNextOne()
    {
        var client = new ComAD5758.AD5758Client();
        client.Connect(Port, "1500000", "8", "2", "None");
        try
        {
            using (var peer = OpenPeer(FileAccess.ReadWrite))
            {
                // A reply-shaped frame arrives before any query, and the client must not hand it
                // to the next query.
                peer.Write(new byte[] { 0x7E, 0, 8, 0xFF, 1, 2, 3, 4, 0, 0 }, 0, 10);
                // Gives the client time to receive the stale frame before the query goes out.
                Thread.Sleep(300);
                // GetFWVersion blocks until a reply comes, so it runs on another task while this
                // thread plays the device.
                var version = System.Threading.Tasks.Task.Run(() => client.GetFWVersion());
                // Consumes the query packet, so the real reply is written only after the query was
                // sent.
                peer.Read(new byte[Cmd.SizeOfPack], 0, Cmd.SizeOfPack);
                peer.Write(new byte[] { 0x7E, 0, 8, 0xFF, 0x58, 0x57, 0x03, 0xE8, 0, 0 }, 0, 10);
                // Each pair of bytes is read low byte first: 0x58, 0x57 gives 0x5758, and 0x03,
                // 0xE8 gives 0xE803.
                Assert.Equal(new ushort[] { 0x5758, 0xE803 }, version.Result);
            }
        }
        finally
        {
            // Disconnect sits in finally so the port is freed even when an assertion fails.
            client.Disconnect();
        }
    }
}
