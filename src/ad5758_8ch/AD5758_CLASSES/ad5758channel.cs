/*
 * Defines the record held for one channel, which owns a separate set of boolean fault flags, plus
 * a three-valued enum.
 */
namespace AD5758_CLASSES
{
   /// <summary>
   /// Values run 0, 1, 2 in declared order, since only HEXADECIMAL is set explicitly.
   /// </summary>
   public enum CHANNEL_CONTROL
    {
        HEXADECIMAL =0,
        PPC_VOLTAGE,
        DECIMAL
    }

   public class ad5758channel
    {
        /// <summary>
        /// Created with each channel, so every instance starts with its own fault set, all flags
        /// false; as a public field it can later be replaced or set to null.
        /// </summary>
        public ad5758EFaults Faults = new ad5758EFaults();

        public ad5758channel(){}
        /// <summary>
        /// Unsigned 16-bit, so it holds 0 to 65535, while the other numeric settings are signed int
        /// or double.
        /// </summary>
        public ushort OutValue{get; set; }
        public int Number { get; set; }
        public int Mode { get; set; }
        public bool Enabled { get; set; }
        public bool Ppc { get; set; }
        public int VdpcValue { get; set; }
        public int TempHexValue { get; set; }
        public double doutKoef { get; set; }
    }
   /// <summary>
   /// Every flag is an auto-property with no logic, so a new instance reports no faults until a
   /// caller sets them.
   /// </summary>
   public class ad5758EFaults
   {
        public bool CAL_MEM { get; set; }
        public bool SLEW_BUSY { get; set; }
        public bool RESET_OCCURRED { get; set; }
        public bool ERR_3WI { get; set; }
        public bool WDT_LATE_ERR { get; set; }
        public bool WDT_EARLY_ERR { get; set; }
        public bool BKGND_CRC_ERR { get; set; }
        public bool DAC_LATCH_MON { get; set; }
        public bool DUAL_CAL_ERR { get; set; }
        public bool INVERSE_DAC_CHECK_ERR { get; set; }
        public bool CAL_MEM_CRC_ERR { get; set; }
        public bool INVALID_SPI_ACCESS_ERR { get; set; }
        public bool CFG_LOCK_CHECK_ERR { get; set; }
        public bool SCLK_COUNT_ERR { get; set; }
        public bool SLIPBIT_ERR { get; set; }
        public bool SPI_CRC_ERR { get; set; }
        public bool Reserved15 { get; set; }
        public bool Reserved14 { get; set; }
        public bool FAULT_PROT_SW { get; set; }
        public bool VIOUT_OV_ERR { get; set; }
        public bool Reserved12 { get; set; }
        public bool DCDC_P_PWR_ERR { get; set; }
        public bool REGOUT_CAP_ERR { get; set; }
        public bool DCDC_P_SC_ERR { get; set; }
        public bool Reserved10 { get; set; }
        public bool IOUT_OC_ERR { get; set; }
        public bool VOUT_SC_ERR { get; set; }
        public bool DCDC_DIE_TEMP_ERR { get; set; }
        public bool MAIN_DIE_TEMP_ERR { get; set; }
        public bool REFOUT_ERR { get; set; }
        public bool REFIN_ERR { get; set; }
        public bool INT_AVCC_ERR { get; set; }
        public bool REGOUT_ERR { get; set; }
        public bool WDT { get; set; }
        public bool DIGITAL { get; set; }
        public bool ANALOG { get; set; }
        public bool  FaultBit { get; set; }
}
}
