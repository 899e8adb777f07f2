/*
 * Builds outgoing command frames and parses reply frames for a serial link, alongside a bitwise
 * CRC-16 routine. packForTx writes a preamble of marker and zero bytes, a start byte, the command
 * code and the payload into a buffer supplied by the caller. unpackFromRx checks the start byte
 * and a big-endian length field, then copies out the payload of acknowledgement or stream replies.
 */
using System;

public class Cmd
{
	public byte CMD_ACK = 0xFF;
	public byte CMD_NACK = 0xFE;
	public byte STREAM_DATA = 0xFD;

	public ushort ERROR_INVALID_RESP = 4;

	/// <summary>
	/// Response codes in byte 3 of a reply frame, as unpackFromRx returns them.
	/// </summary>
	public enum ReponseCmd
	{
		RSP_AD5758_STREAM = 0xFD,
		RSP_ACK = 0xFF
	};

	static public int 		NumCmdMarkerBytes =10;
	static public int 		NumCmdZeroBytes =4;
	static public int 		NumCmdCmdCodeBytes =1;
	static public int 		NumCmdPayloadBytes =27;
	static public int 		NumCmdCRCBytes =2;
	/// <summary>
	/// Sums to 10 + 4 + 1 + 27 + 2 = 44 bytes.
	/// </summary>
	static public int		SizeOfPack =  NumCmdMarkerBytes + 
									NumCmdZeroBytes +
									NumCmdCmdCodeBytes + 
									NumCmdPayloadBytes +
									NumCmdCRCBytes;
	public enum GlueCmd
	{
		CMD_GET_BOARD_INFO		=1,
		CMD_FLASH_READ,
		CMD_FLASH_WRITE,
		CMD_FLASH_ERASE_CHIP,
		CMD_FLASH_ERASE_SECTOR,
		CMD_FLASH_ERASE_32K,
		CMD_FLASH_ERASE_64K,

		CMD_5758_REG_READ,
		CMD_5758_REG_WRITE,
		CMD_5758_INIT,
		CMD_RUN_5758_LOOP,

		CMD_5758_STAUS_READ,
		CMD_5758_LOOP_CFG,
		CMD_STORE_CFG_TO_FLASH,
		CMD_5758_SET_OUTPUT,
		CMD_FLASH_ERASE_DATA,
		CMD_FLASH_ERASE_FAULT,
		CMD_FLASH_ERASE_CONFIG,

		CMD_5758_STRUCT_WRITE,

		CMD_5758_HWRES_READBACK,
		CMD_5758_HWRES_WRITEBACK,
		CMD_5758_REGISTERS_READBACK,
		CMD_5758_HW_RESET,
		CMD_5758_SET_PPC, 
		CMD_5758_CLEAR_FAULTS

	};

	/// <summary>
	/// Evaluates to 44 - 2 = 42, the largest payload length for which packForTx returns true.
	/// </summary>
	static public int 		SizeOfTxPack = SizeOfPack - 2;
	byte StartOfPaket = 0x7e;
	ushort CRC16CCITT_POLYNOMIAL_BE = 0x1021;
	/// <summary>
	/// Each whole byte is XORed into the high byte of crc and then shifted out one bit at a time,
	/// XORing in poly whenever the top bit was set. If numbits is greater than zero, one extra pass
	/// handles buf[numbytes], so buf must be at least that long.
	/// </summary>
	private static UInt16 crc16_be(UInt16 crc, Byte[] buf,
	  UInt32 numbytes, UInt32 numbits, UInt16 poly)
	{
		UInt32 i, j, k;
		if ( numbits > 0 )
			k = numbytes + 1;
		else
			k = numbytes;
		for ( i = 0; i < k; i++ )
		{
			if ( i == numbytes )
			{
				j = numbits;
				Int32 sa = 8-(Int32)j;
				Int32 sb = 16-(Int32)j;
				UInt32 tempbuf = buf[i];
				// shift left to eliminate bits above msb
				tempbuf = tempbuf << sb;
				// shift right to eliminate bits below lsb
				tempbuf = tempbuf >> sa;
				crc = (UInt16)(crc ^ tempbuf);
			}
			else
			{
				j = 8;
				crc = (UInt16)(crc ^ (buf[i] << 8));
			}

			// Runs 8 times for a whole byte, or numbits times for the trailing partial byte.
			for ( ; j != 0; j-- )
			{
				// see if msb == 1
				if ( ( crc & 0x8000 ) == 0x8000 )
				{
					crc = (UInt16)(crc << 1);
					// if so, then divide by poly, which simply means xor
					crc = (UInt16)(crc ^ poly);
				}
				else
					// if not, then left shift
					crc = (UInt16)(crc << 1);
			}
		}

		return ( crc );
	}
	/// <summary>
	/// packet must hold 16 header bytes plus the payload, and payload data starts at index 16. All
	/// bytes are written before the length check runs.
	/// </summary>
	public bool packForTx(byte commandID, byte[] commandData, ref byte[] packet)
	{
		//prepare a packet 
		int i = 0;
		for(int j = 0 ; j< NumCmdMarkerBytes; j++)	{
			packet[i++] = StartOfPaket;	// Marker
		}
		for(int j = 0 ; j< NumCmdZeroBytes; j++)	{
			packet[i++] = 0;	//zeros
		}
		packet[i++] = StartOfPaket;	// command start

		packet[i++] = commandID;	//Command code

		for(int j=0; j<commandData.Length ; j++)
		{
			packet[i++] = commandData[j];
		}
		if(commandData.Length > SizeOfTxPack)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Expects byte 0 to be 0x7E, bytes 1-2 to be a big-endian length that counts these 4 header
	/// bytes, and byte 3 to be the response code. For example, a length of 0x0007 copies 3 bytes
	/// starting at index 4. Any bytes past that length are ignored.
	/// </summary>
	public byte[] unpackFromRx(byte[] packet, out ushort answer)
	{
		ushort remotlen;
		answer =0;
		byte[] returnArray;
		int i = 0;
		if(packet.Length < 4 || packet[i++]!=StartOfPaket)
		{
			answer = ERROR_INVALID_RESP;// Invalid response
			return null;
		}
		else
		{
			remotlen =(ushort)( packet[i++]<<8);
			remotlen|= packet[i++];
			if(remotlen < 4)
			{
				answer = ERROR_INVALID_RESP;// Invalid response
				return null;
			}
			remotlen -=4;
			answer = packet[i++];
			// Rejects a frame whose stated payload runs past the end of the array.
			if(remotlen > packet.Length - i)
			{
				answer = ERROR_INVALID_RESP;// Invalid response
				return null;
			}
			// For ACK and STREAM_DATA replies, answer keeps the response code and a new array
			// holds the payload.
			if(answer == CMD_ACK)
			{
				returnArray = new byte[remotlen];

				System.Buffer.BlockCopy(packet, i, returnArray, 0, returnArray.Length);

				return returnArray;
			}
			else if (answer == STREAM_DATA)
			{
				returnArray = new byte[remotlen];

				System.Buffer.BlockCopy(packet, i, returnArray, 0, returnArray.Length);

				return returnArray;

			}
			else
			{
				answer = ERROR_INVALID_RESP;// Invalid response
				return null;
			}
		}
	}
}
