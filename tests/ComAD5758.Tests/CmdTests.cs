using Xunit;

public class CmdTests
{
    [Fact]
    public void UnpackReturnsAckPayload()
    {
        var cmd = new Cmd();
        ushort answer;
        byte[] payload = cmd.unpackFromRx(new byte[] { 0x7e, 0x00, 0x06, 0xFF, 0x12, 0x34 }, out answer);
        Assert.Equal((ushort)Cmd.ReponseCmd.RSP_ACK, answer);
        Assert.Equal(new byte[] { 0x12, 0x34 }, payload);
    }
}
