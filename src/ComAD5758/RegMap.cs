/*
 * Keeps named SPI registers, each with an address and a 16-bit value, and finds an address, reads
 * a value or stores one by name. Every lookup scans the passed map's list in order, compares names
 * ignoring case, and uses only the first match.
 */
using SerialComm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComAD5758
{
    public class RegMap
    {
        public List<Regdat> Reg;

        public RegMap()
        {
            
            // Empty until entries are added, so lookups fail before then.
            Reg = new List<Regdat>();
        }

        /// <summary>
        /// 根据寄存器名字返回寄存器地址
        /// </summary>
        public bool GetSpiRegAddrValue(RegMap spiRegs, string spiRegisterName, out byte spiRegisterAddress)
        {
            // Set first so the out value is zero when nothing matches.
            spiRegisterAddress = 0x00;
            for (int reg = 0; reg < spiRegs.Reg.Count(); reg++)
            {
                // Ordinal, case-insensitive: "ctrl" finds an entry named "CTRL".
                if (string.Equals(spiRegisterName, spiRegs.Reg[reg].Name, StringComparison.OrdinalIgnoreCase))
                {
                    spiRegisterAddress = spiRegs.Reg[reg].RegAddr;
                    return (true);
                }

            }
            return false;
        }

        /// <summary>
        /// 读寄存器的值
        /// </summary>
        public  bool GetSpiRegValue(RegMap spiRegs, string spiRegisterName, out ushort spiRegisterAddrValue)
        {
            spiRegisterAddrValue = 0x00;
            for (int reg = 0; reg < spiRegs.Reg.Count(); reg++)
            {
                // On no match the out value stays zero and false is returned.
                if (string.Equals(spiRegisterName, spiRegs.Reg[reg].Name, StringComparison.OrdinalIgnoreCase))
                {
                    spiRegisterAddrValue = spiRegs.Reg[reg].RegVal;
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 写寄存器的值
        /// </summary>
        public  bool SetSpiRegValue(RegMap spiRegs, string spiRegisterName, ushort spiRegisterAddrValue)
        {
            for (int reg = 0; reg < spiRegs.Reg.Count(); reg++)
            {
                if (string.Equals(spiRegisterName, spiRegs.Reg[reg].Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Updates the stored entry, so later GetSpiRegValue calls see this value.
                    spiRegs.Reg[reg].RegVal = spiRegisterAddrValue;
                    return true;
                }

            }

            return false;
        }

    }
}
