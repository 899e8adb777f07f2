/*
 * Checks Cmd's framing: the layout packForTx builds for sending, and how unpackFromRx accepts or
 * rejects received frames.
 */
using System.Linq;
using Xunit;

public class CmdTests
{
    readonly Cmd cmd = new Cmd();

    [Fact]
    public void PackForTxLaysOutMarkersZerosStartCodeThenData()
    {
        var packet = new byte[Cmd.SizeOfPack];
        Assert.True(cmd.packForTx(9, new byte[] { 1, 2, 3 }, ref packet));
        Assert.Equal(Enumerable.Repeat((byte)0x7E, 10), packet.Take(10));
        Assert.Equal(new byte[4], packet.Skip(10).Take(4));
        // After ten 0x7E bytes and four zeros come the start byte, the command 9, the data and a
        // zero byte.
        Assert.Equal(new byte[] { 0x7E, 9, 1, 2, 3, 0 }, packet.Skip(14).Take(6));
    }

    [Fact]
    public void PackForTxRefusesDataLongerThanAPacket()
    {
        var packet = new byte[60];
        // Too much data makes packForTx return false instead of throwing.
        Assert.False(cmd.packForTx(1, new byte[43], ref packet));
    }

    [Theory]
    [InlineData(0xFF)]
    [InlineData(0xFD)]
    public void UnpackReturnsThePayloadOfAckAndStreamFrames(byte code)
    {
        ushort answer;
        // The length bytes 00 06 are read high byte first and count the four header bytes plus two
        // payload bytes, so the 0xAA 0xBB past that length stay out of the payload.
        byte[] payload = cmd.unpackFromRx(new byte[] { 0x7E, 0x00, 0x06, code, 0x12, 0x34, 0xAA, 0xBB }, out answer);
        Assert.Equal(code, answer);
        Assert.Equal(new byte[] { 0x12, 0x34 }, payload);
    }

    [Theory]
    [InlineData(new byte[] { 0x7E, 0x00, 0x06 })]                  // shorter than a header
    [InlineData(new byte[] { 0x7F, 0x00, 0x06, 0xFF, 1, 2 })]      // no start byte
    [InlineData(new byte[] { 0x7E, 0x00, 0x03, 0xFF, 1, 2 })]      // length under the header
    [InlineData(new byte[] { 0x7E, 0x00, 0x09, 0xFF, 1, 2 })]      // longer than received
    [InlineData(new byte[] { 0x7E, 0x00, 0x06, 0xFE, 1, 2 })]      // NACK
    public void UnpackRejectsBadFramesAsInvalidResponse(byte[] packet)
    {
        ushort answer;
        Assert.Null(cmd.unpackFromRx(packet, out answer));
        // Every rejected frame gives null and the same ERROR_INVALID_RESP answer, whatever its
        // fault.
        Assert.Equal(cmd.ERROR_INVALID_RESP, answer);
    }
}
