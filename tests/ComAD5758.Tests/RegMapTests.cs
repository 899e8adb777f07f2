/*
 * Checks RegMap lookups over the register list read from Resources/AD5758.xml, the error raised
 * for a missing list file, and MakeUniqueFileName's numbering.
 */
using System;
using System.IO;
using ComAD5758;
using Xunit;

public class RegMapTests
{
    [Fact]
    public void LookupsFindNamesInAnyCaseAndReportMisses()
    {
        var client = new AD5758Client();
        client.GetRegisterList(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @".\Resources\AD5758.xml"));
        RegMap map = client.ReisterMap;
        byte address;
        ushort value;

        // Names match in any case: config2, CONFIG2 and Config2 all reach the same register.
        Assert.True(map.GetSpiRegAddrValue(map, "config2", out address));
        Assert.Equal(0x0C, address);
        Assert.True(map.SetSpiRegValue(map, "CONFIG2", 0xF8));
        Assert.True(map.GetSpiRegValue(map, "Config2", out value));
        Assert.Equal(0xF8, value);

        Assert.False(map.GetSpiRegAddrValue(map, "NO_SUCH", out address));
        // A miss returns false and leaves the address out value at 0.
        Assert.Equal(0, address);
        Assert.False(map.GetSpiRegValue(map, "NO_SUCH", out value));
        Assert.False(map.SetSpiRegValue(map, "NO_SUCH", 1));
    }

    [Fact]
    public void GetRegisterListReportsAMissingFile()
    {
        Assert.Throws<ApplicationException>(() => new AD5758Client().GetRegisterList("/nonexistent/AD5758.xml"));
    }

    [Fact]
    public void MakeUniqueFileNameTakesTheFirstFreeNumber()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "log_0.log"), "");
        // With log_0.log present, the {0} pattern is filled with the first number whose file is
        // absent, here 1. The GUID folder keeps other files out.
        Assert.Equal(Path.Combine(folder, "log_1.log"), new AD5758Client().MakeUniqueFileName(Path.Combine(folder, "log_{0}.log")));
        Directory.Delete(folder, true);
    }
}
