/*
 * Feeds a hand-built status packet to the main form's stream handler and checks the channel's
 * readings and fault flags, then calls the form's supply and temperature conversions directly.
 * Both test classes in the gui collection share one Session and so one form, so what one test
 * leaves in channelMap stays there for the next.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using AD5758_CLASSES;
using ComAD5758;
using Xunit;

/// <summary>The status record parsing and the supply/temperature conversions the jobs rest on.</summary>
[Collection("gui")]
public class RuleTests
{
    readonly Gui gui;

    public RuleTests(Session session)
    {
        gui = session.Gui;
    }

    [Fact]
    public void StatusRecordSetsTheChannelsReadingsAndFaultFlags()
    {
        {
            // time, count, one record: channel 2, summary ANALOG, temperature and supply 0x0800 low byte
            // first, analog word 0x0080 (IOUT_OC_ERR) and digital word 0x8001 high byte first, spare.
            byte[] packet = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 0x02, 0x00, 0x08, 0x00, 0x08, 0x00, 0x80, 0x80, 0x01, 0 };
            var queue = new ConcurrentQueue<byte[]>();
            queue.Enqueue(packet);
            // The handler runs with a null sender on a queue holding only this packet, and its
            // single record updates channel 2 in channelMap.
            gui.Call("ad5758_OnAD5758StreamReceiving", null, new AD5758Client.StreamAD5758DataEventArgs(queue));
            Wrapper channel = gui.Do(() => gui.Get<Dictionary<CHANNEL_INDEX, Wrapper>>("channelMap")[CHANNEL_INDEX.ChannelIndex_2]);
            ad5758EFaults f = channel.channel.Faults;
            // Temperature and supply bytes 0x00, 0x08 read low byte first give 2048 each.
            Assert.Equal(new object[] { 2048, 2048, true, true, false, true, true, false, false },
                new object[] { channel.channel.TempHexValue, channel.channel.VdpcValue, f.FaultBit, f.ANALOG, f.WDT, f.IOUT_OC_ERR, f.SPI_CRC_ERR, f.CAL_MEM, f.REGOUT_ERR });
        }
    }

    [Fact]
    public void SupplyStepsAreClampedAndTemperatureAndSupplyReadingsConverted()
    {
        {
            Func<double, object[]> ppc = volts =>
            {
                object[] args = { volts, 0.0, (ushort)0 };
                // MethodInfo.Invoke writes the method's out and ref results back into args, so
                // args[1] and args[2] hold the volts and the register code after the call.
                gui.Do(() => typeof(ad5758_8ch.RadForm1).GetMethod("calcPPCVoltage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(gui.Form, args));
                return new[] { args[1], args[2] };
            };
            // 12 V comes back as 11.4 V with code 0xE8, while 40 and 1 are clamped to 25.5 and
            // 5.4.
            Assert.Equal(new object[] { 11.4, (ushort)0xE8 }, ppc(12));
            Assert.Equal(new object[] { 25.5, (ushort)0xFB }, ppc(40));
            Assert.Equal(new object[] { 5.4, (ushort)0xE0 }, ppc(1));
            // The result matches ClientTests' formula: 2048 × 2.5 / 4096 = 1.25, and 1.25 × -153.5
            // + 307 = 115.125.
            Assert.Equal(115.125, gui.Call("calcTemp", 2048));
            // Likewise 2048 / 4096 × 2.5 × 15 = 18.75 V.
            Assert.Equal(18.75, gui.Call("calcDpc", 2048));
        }
    }
}
