/*
 * Drives a board over a serial link. Each command method packs a small byte payload, with
 * multi-byte values high byte first, and passes it to SendQuery. SendQuery empties queryQueue,
 * transmits the packet and calls getQuery, which polls for a reply and unpacks it into a payload
 * and a response code. The calling method treats any code other than RSP_ACK as a failure. Replies
 * reach this class through the serial client's events: query replies are queued raw, while stream
 * frames are unpacked, kept in streamAd5758Queue and announced through OnAD5758StreamReceiving.
 * Connect must run first so that these handlers are attached; other methods copy flash log areas
 * into desktop files and load register lists from XML.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace ComAD5758
{
    

    /// <summary>
    /// Holds one serial client and two queues for the life of the object. Every query goes through
    /// SendQuery, so only one reply is expected at a time; two calls running at once on different
    /// threads would both drain and read the same queryQueue.
    /// </summary>
    public class AD5758Client
    {
        /// <summary>
        /// Serial port client instance 
        /// </summary>
        private SerialComm.SerialCommClient sPort = new SerialComm.SerialCommClient("com1");
        /// <summary>
        /// Concurent queue (FIFO) of query responses received from the board.
        /// </summary>
        private ConcurrentQueue<byte[]> queryQueue = new ConcurrentQueue<byte[]>();
        /// <summary>
        /// Concurent queue (FIFO) of stream received from the board.
        /// </summary>
        private ConcurrentQueue<byte[]> streamAd5758Queue = new ConcurrentQueue<byte[]>();
        /// <summary>
        /// Maximal number of AD5758's address 
        /// </summary>
        private byte MAX_AD5758_NB_ADDR = 28;
        //---------------Limit Of AD5758 Address---------------
        /// <summary>
        /// Maximal number of DUTs addresses 
        /// </summary>
        private byte MAX_AD5758_DUT_ADDR = 8;
        /// <summary>
        /// Flash address limit
        /// </summary>
        private uint MAX_SPIFLASH_ADDR = 0xffffff;
        //---------------...Zone In The SPI Flash Memory Limits---------------
        private uint LOG_FAULT_ADDR = 0xff0000;
        /// <summary>
        /// Start of the data log area. ReadADCFlash reads a four-byte big-endian length here and
        /// the logged bytes from four bytes further on. LOG_FAULT_ADDR plays the same part for
        /// ReadFaultFlash, but its logged bytes are read from sixteen bytes past that address.
        /// </summary>
        private uint LOG_DATA_ADDR = 0;

        /// <summary>
        /// instance of data structure that contains all register names and values
        /// </summary>
        public RegMap ReisterMap = new RegMap();


        /// <summary>
        /// The fields are set up by their initializers; no port is opened until Connect is called.
        /// </summary>
        public AD5758Client()
        {

        }

        /// <summary>
        /// Carries a reference to the client's stream queue rather than a single frame. A handler
        /// therefore sees every frame still queued, and anything it dequeues is removed from the
        /// client's own queue.
        /// </summary>
        public class StreamAD5758DataEventArgs : EventArgs
        {
            private ConcurrentQueue<byte[]> _stream;

            public StreamAD5758DataEventArgs(ConcurrentQueue<byte[]> stream)
            {
                _stream = stream;
            }

            public ConcurrentQueue<byte[]> Response
            {
                get { return _stream; }
            }

        }

        /// <summary>
        /// Raised after each stream frame is queued; subscribers are expected to drain Response
        /// themselves.
        /// </summary>
        public event EventHandler<StreamAD5758DataEventArgs> OnAD5758StreamReceiving;

        /// <summary>
        /// Passes the whole queue, not the newest frame, so one event can be followed by reading
        /// several frames if earlier ones were not taken.
        /// </summary>
        private void OnAD5758SerialStreamReceiving(ConcurrentQueue<byte[]> str)
        {
            if (OnAD5758StreamReceiving != null)
            {
                OnAD5758StreamReceiving(this, new StreamAD5758DataEventArgs(str));
            }
        }
        /// <summary>
        /// Device connected event handler signature.
        /// </summary>
        /// <param name="SerialPortName">The SerialComm port name.</param>
        public delegate void DeviceConnected(string SerialPortName);

        /// <summary>
        /// Device connected event handler implementation
        /// </summary>
        public event DeviceConnected OnAD5758Connected;

        /// <summary>
        /// Device disconnected event handler signature.
        /// </summary>
        /// <param name="SerialPortName">The SerialComm port name.</param>
        public delegate void DeviceDisconnected(string SerialPortName);

        /// <summary>
        /// Device diconnected event handler implementation
        /// </summary>
        public event DeviceDisconnected OnAD5758Disconnected;


        /// <summary>
        /// The port, baud rate, data bits, stop bits and parity are passed as strings to the serial
        /// client, which parses them. On failure the original exception is replaced by one generic
        /// message.
        /// </summary>
        public void Connect(string port, string baudrate, string databits, string stopbits, string parity)
        {
            

            try
            {
                 // Opening happens before the connect and disconnect handlers are hooked, so those
                 // two handlers are attached only when opening succeeds, unlike the data handlers
                 // in the finally block.
                 sPort.OpenConnection(port, baudrate, databits, stopbits, parity);
                 // Removing before adding keeps a single subscription when Connect is called more
                 // than once; removal matches by target and method, so the new delegate instance
                 // still finds the old one.
                 sPort.OnDeviceDisconnected -= new SerialComm.SerialCommClient.DeviceDisconnected(Port_OnDeviceDisconnected);
                 sPort.OnDeviceDisconnected += new SerialComm.SerialCommClient.DeviceDisconnected(Port_OnDeviceDisconnected);
                 sPort.OnDeviceConnected -= new SerialComm.SerialCommClient.DeviceConnected(Port_OnDeviceConnected);
                 sPort.OnDeviceConnected += new SerialComm.SerialCommClient.DeviceConnected(Port_OnDeviceConnected);
               
            }
            catch (Exception)
            {
                   // The original exception and its message are dropped here; callers only get
                   // this text.
                   throw new ApplicationException("Failed to open selected port.\nIs it open in another application?\n");
            }
            finally
            {
                // This sits in finally, so the query and stream handlers are attached even when
                // opening the port throws. A handler left by an earlier Connect is removed first,
                // so each stays attached once.
                sPort.OnCmdQueryReceiving -= new EventHandler<SerialComm.CmdQueryDataEventArgs>(receiveCmdQueryHandler);
                sPort.OnCmdQueryReceiving += new EventHandler<SerialComm.CmdQueryDataEventArgs>(receiveCmdQueryHandler);
                sPort.OnStreamReceiving -= new EventHandler<SerialComm.StreamDataEventArgs>(receiveStreamHandler);
                sPort.OnStreamReceiving += new EventHandler<SerialComm.StreamDataEventArgs>(receiveStreamHandler);
            }
        }

        /// <summary>
        /// Forwards the serial client's disconnect notice, with the same port name, to this class's
        /// subscribers.
        /// </summary>
        private void Port_OnDeviceDisconnected(string SerialPortName)
        {
            if (OnAD5758Disconnected != null)
                OnAD5758Disconnected(SerialPortName);
        }

        /// <summary>
        /// Forwards the serial client's connect notice, with the same port name, to this class's
        /// subscribers.
        /// </summary>
        private void Port_OnDeviceConnected(string SerialPortName)
        {
            if (OnAD5758Connected != null)
                OnAD5758Connected(SerialPortName);
        }

        /// <summary>
        /// Disposes the serial client and then unhooks all four handlers. Because sPort is created
        /// once in its field initializer, the same disposed instance is the one a later Connect
        /// will use.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Disposal comes first; if it throws, the handlers stay attached and the caller
                // gets the generic close error.
                sPort.Dispose();
                sPort.OnCmdQueryReceiving -= new EventHandler<SerialComm.CmdQueryDataEventArgs>(receiveCmdQueryHandler);
                sPort.OnStreamReceiving -= new EventHandler<SerialComm.StreamDataEventArgs>(receiveStreamHandler);
                sPort.OnDeviceDisconnected -= new SerialComm.SerialCommClient.DeviceDisconnected(Port_OnDeviceDisconnected);
                sPort.OnDeviceConnected -= new SerialComm.SerialCommClient.DeviceConnected(Port_OnDeviceConnected);
            }
            catch (Exception)
            {
                throw new ApplicationException("AD5758: Failed to close selected port.\n");
            }
        }

        /// <summary>
        /// Asks the serial client to reset its connection; the handlers and both queues are left as
        /// they are.
        /// </summary>
        public void Reconnect()
        {

                try
                {
                    sPort.ResetConnection();
                }
                catch 
                {
                throw new ApplicationException("Failed to reconnect to the selected port.\n");
                }
        }



        /// <summary>
        /// Handles frames that the serial client reports as stream data. Each frame is copied,
        /// unpacked, and queued only when its response code marks it as an AD5758 stream frame;
        /// other frames and frames that unpack to null are dropped.
        /// </summary>
        private void receiveStreamHandler(object sender, SerialComm.StreamDataEventArgs e)
        {
                byte[] _receiveData = new byte[e.Response.Length];
                // Copies the buffer so that later reuse of e.Response by the serial client cannot
                // change the bytes being unpacked.
                Buffer.BlockCopy(e.Response, 0, _receiveData, 0, e.Response.Length);

                byte[] payload = new byte[e.Response.Length];
                ushort shortanswer = 0;

                Cmd pCmd = new Cmd();
                // unpackFromRx returns the payload and sets shortanswer to the frame's response
                // code.
                payload = pCmd.unpackFromRx(_receiveData, out shortanswer);

                if (payload != null)
                {
                    if (shortanswer == (ushort)Cmd.ReponseCmd.RSP_AD5758_STREAM)
                    {
                        streamAd5758Queue.Enqueue(payload);
                        // The event is raised once for every queued frame, on whatever thread
                        // raised OnStreamReceiving.
                        OnAD5758SerialStreamReceiving(streamAd5758Queue);
                    }
                }

        }

        /// <summary>
        /// Stores a copy of each raw query reply; unpacking is left to getQuery, which also reads
        /// the response code then.
        /// </summary>
        private void receiveCmdQueryHandler(object sender, SerialComm.CmdQueryDataEventArgs e)
        {
                byte[] _receiveData = new byte[e.Response.Length];
                Buffer.BlockCopy(e.Response, 0, _receiveData, 0, e.Response.Length);

                queryQueue.Enqueue(_receiveData);
        }

        /// <summary>
        /// Returns the unpacked reply payload, or null when CommandData is longer than
        /// Cmd.SizeOfPack. fNbTry is 1, so the packet is sent exactly once. A transmit error or a
        /// getQuery timeout is rethrown as an ApplicationException, so a timeout never comes back
        /// as null.
        /// </summary>
        private byte[] SendQuery(Cmd.GlueCmd CommandID, byte[] CommandData, out ushort shortanswer)
        {
            int fNbTry = 1;

            byte[] q = new byte[1200];
            byte[] _receiveData = new byte[1200];

            Cmd pCmd = new Cmd();
            shortanswer = 0;

            // The length check runs before anything is packed or sent, so an oversized payload
            // sends nothing.
            if (CommandData.Length > Cmd.SizeOfPack)
                return (null);

            // from inputs to packet
            byte[] command = new byte[Cmd.SizeOfPack];
            byte cmd = (byte)CommandID;
            // Builds the outgoing packet from the command byte and payload into the Cmd.SizeOfPack
            // buffer.
            pCmd.packForTx(cmd, CommandData, ref command);

            // A reply that came after its query timed out is dropped, so it is not taken as
            // the answer to this command.
            byte[] stale;
            while (queryQueue.TryDequeue(out stale))
            {
            }

            // With fNbTry at 1 the loop body runs once; the test on q only matters if the try
            // count is raised.
            while (fNbTry-- > 0)
            {
               
                    try
                    {
                        sPort.Transmit(command);
                        q = getQuery(out shortanswer);
                    }
                    catch (Exception ex)
                    {
                        q = new byte[2];
                        // Wrapping drops the original exception type, and the message is appended
                        // with no separator, e.g. "Failed to get queryQuery timeout".
                        throw new ApplicationException("Failed to get query" + ex.Message);
                    }
                    if (q != null)
                        break;
            }

            return (q);
        }

        /// <summary>
        /// Waits for the next raw reply in queryQueue and returns its unpacked payload, setting
        /// shortanswer to the reply's response code. When called directly, without SendQuery
        /// draining the queue first, it returns whatever reply is oldest.
        /// </summary>
        public byte[] getQuery(out ushort shortanswer)
        {

            Cmd pCmd = new Cmd();
            shortanswer = 0;
            byte[] q = new byte[1200];
            byte[] _receiveData = new byte[1200];

            // The loop below checks the queue up to 799 times, sleeping 20 ms after each miss, so
            // it gives up after about 16 seconds of sleeping.
            int fTimeout = 800;

            while (fTimeout-- > 1)
            {
                if (queryQueue.Count > 0)
                    break;
                Thread.Sleep(20);
            }

            // A break leaves fTimeout at 1 or more. For example, a reply found on the first check
            // leaves 799, and one found on the last check leaves 1; running out of checks leaves
            // 0, which leads to the timeout.
            if (fTimeout > 0)
            {
                // Takes the oldest reply in the queue. SendQuery empties the queue before it
                // sends, so this is the reply to its command.
                queryQueue.TryDequeue(out q);
                // The result is whatever unpackFromRx returns for the raw bytes, which may be
                // null.
                return pCmd.unpackFromRx(q, out shortanswer);

                
            }
            else
                throw new ApplicationException("Query timeout");
        }

        /// <summary>
        /// Returns two 16-bit words from the board-info reply, each taken low byte first. For
        /// example, the payload bytes 03 00 01 00 give {3, 1}. Any failure, including a NACK, is
        /// rethrown with only its message.
        /// </summary>
        public UInt16[] GetFWVersion()
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[200];
            UInt16[] _FwVersion = new UInt16[2];

            byte[] cmd = new byte[1];

            try
            {
                q = SendQuery(Cmd.GlueCmd.CMD_GET_BOARD_INFO, cmd, out shortanswer);
                // The words are read before the response code is checked, so a NACK reply with a
                // short payload fails here instead of at the NACK check.
                _FwVersion[0] = (UInt16)(q[1] << 8 | (q[0]));
                _FwVersion[1] = (UInt16)(q[3] << 8 | (q[2]));

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command GetFWVersion, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }

            return (_FwVersion);
        }

        /// <summary>
        /// loopPeriod must be 0 to 1000 (ms), nodeADC 0 to 31, and flash_uart 0 (UART) or 1 (flash).
        /// </summary>
        public void SetLoopConfig(UInt16 loopPeriod, byte nodeADC, byte flash_uart)
        {
            Cmd pCmd = new Cmd();
            byte[] q = new byte[Cmd.SizeOfPack];
            byte[] data = new byte[5];

            // These checks sit outside the try block, so their specific messages reach the caller;
            // anything failing inside the try block is reported as a NACK.
            if (loopPeriod > 1000)
                throw new ApplicationException("Wrong argument, Loop period is up to 1000ms");
            if (nodeADC > 31)
                throw new ApplicationException("Wrong argument, ADC nodes are up to 31");
            if (flash_uart > 1)
                throw new ApplicationException("Wrong argument, 0 for Uart 1 for Flash");

            data[0] = 2;
            // Period high byte first; for example, 500 ms = 0x01F4 gives data[1] = 0x01 and
            // data[2] = 0xF4.
            data[1] = (byte)(loopPeriod >> 8);
            data[2] = (byte)(loopPeriod);
            data[3] = nodeADC;

            // flash_uart has already been checked to be 0 or 1, so data[4] simply equals it.
            if (flash_uart == 1)
            {
                data[4] = 1;
            }
            else if (flash_uart == 0)
            {
                data[4] = 0;
            }

            try
            {
                ushort shortanswer = 0;
                byte[] r = new byte[200];
                // Only the response code is used; the payload in r is not read.
                r = SendQuery(Cmd.GlueCmd.CMD_5758_LOOP_CFG, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command SetLoopConfig, NACK received");
            }

            catch
            {
                throw new ApplicationException("Command SetLoopConfig, NACK received");
            }

        }

        /// <summary>
        /// Sends a start or stop flag for one DUT and waits 20 ms after an acknowledged reply. dut
        /// is sent as given, without the range check the register methods use.
        /// </summary>
        public void StartLoop(bool start, byte dut)
        {
            ushort shortanswer = 0;
            byte[] r = new byte[2];
            byte[] data = new byte[3];

            data[0] = 1;

            if (start == true)
            {
                data[1] = 1;
            }
            else
            {
                data[1] = 0;
            }

            // The DUT address goes in the last byte of the three-byte payload.
            data[2] = dut;

            try
            {
                r = SendQuery(Cmd.GlueCmd.CMD_RUN_5758_LOOP, data, out shortanswer);
                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command StartLoop, NACK received (Query)");
            }

            catch
            {
                throw new ApplicationException("Command StartLoop, NACK received");
            }
            // Reached only after an RSP_ACK, because every failure above throws.
            Thread.Sleep(20);
        }

        /// <summary>
        /// Sends the run flag and the sequencing flag, then the four sequencing values, each high
        /// byte first. The payload is always 11 bytes long; with sequencing off, bytes 3 to 10 stay
        /// zero.
        /// </summary>
        public void StartLoopSeq(bool start, bool enSequensing, UInt16 upTime, UInt16 upCode, UInt16 downTime, UInt16 downCode)
        {
            ushort shortanswer = 0;
            byte[] r = new byte[2];
            byte[] data = new byte[11];

            data[0] = 1;

            try
            {
                if (start == true)
                {
                    data[1] = 1;
                }
                else
                {
                    data[1] = 0;
                }

                if (enSequensing == true)
                {
                    data[2] = 1;
                }
                else
                {
                    data[2] = 0;
                }



                // Example: upTime 1000 = 0x03E8 gives data[3] = 0x03 and data[4] = 0xE8; the other
                // three values follow in the order upCode, downTime, downCode.
                if (enSequensing == true)
                {

                    data[3] = (byte)(upTime >> 8);
                    data[4] = (byte)(upTime);
                    data[5] = (byte)(upCode >> 8);
                    data[6] = (byte)(upCode);
                    data[7] = (byte)(downTime >> 8);
                    data[8] = (byte)(downTime);
                    data[9] = (byte)(downCode >> 8);
                    data[10] = (byte)(downCode);
                }

                SendQuery(Cmd.GlueCmd.CMD_RUN_5758_LOOP, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command StartLoop, NACK received");
            }

            catch 
            {
                throw new ApplicationException("Command StartLoop, NACK received");
            }


        }

        /// <summary>
        /// Reads one register of one DUT and returns it low byte first from the reply payload.
        /// dutAddr may be 0 to MAX_AD5758_DUT_ADDR and regAddress 0 to MAX_AD5758_NB_ADDR, both
        /// inclusive. Every failure, including these range checks, is reported with the same NACK
        /// message.
        /// </summary>
        public UInt16 ReadRegister(byte dutAddr, byte regAddress)
        {

            UInt16 result = 0;

            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];
            UInt16 shortanswer = 5982;

            byte[] q = new byte[200];
            byte[] data = new byte[3];

            try
            {

                // Because this check is inside the try block, its specific message is replaced by
                // the generic NACK text in the catch.
                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be in 0 .. 3 range");
                }

                if (regAddress > MAX_AD5758_NB_ADDR)
                {
                    throw new ApplicationException("Wrong argument, address is out of AD5758 adress range");
                }

                data[0] = 1;
                data[1] = dutAddr;
                data[2] = regAddress;

                // Payload layout: a leading 1, then the DUT address, then the register address.
                q = SendQuery(Cmd.GlueCmd.CMD_5758_REG_READ, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command ReadRegister, NACK received");

            }
            catch
            {
                throw new ApplicationException("Command ReadRegister, NACK received");
            }
            finally
            {
                // The finally block also runs on the error path, with q being whatever was last
                // assigned. On success, the payload bytes 34 12 give 0x1234.
                result = (UInt16)((UInt16)(q[1] << 8) | (q[0]));
            }
            return (result);
        }

        /// <summary>
        /// Reads every register of one DUT in a single query and stores the values in ReisterMap.
        /// The map's Reg collection needs entries at indexes 1 to 27; GetRegisterList is the code
        /// here that adds entries.
        /// </summary>
        public void ReadAllRegisters(byte dutAddr)
        {
            RegMap Registers = new RegMap();
            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;
            UInt16[] result = new UInt16[28];

            byte[] data = new byte[3];

            try
            {
                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be in 0 .. 3 range");
                }

                data[0] = 1;
                data[1] = dutAddr;

                byte[] q = new byte[200];
                // Payload layout: a leading 1, then the DUT address; the reply carries the
                // register words.
                q = SendQuery(Cmd.GlueCmd.CMD_5758_REGISTERS_READBACK, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command ReadRegister, NACK received");

                int j = 0;
                // Unlike ReadRegister, each word here is taken high byte first; for example, bytes
                // 12 34 give 0x1234. A payload of 56 bytes fills all 28 entries of result, and any
                // entries not covered by the payload stay zero.
                for (int i = 0; i < q.Length; i = i + 2)
                {
                    result[j++] = (UInt16)((UInt16)(q[i] << 8) | q[i + 1]);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException("Command ReadAllRegisters " + e.Message);
            }
            // Index 0 is never copied into the map; entries 1 to 27 take the matching words.
            // Reached only when the read succeeded, so a failed read leaves the map as it was.
            {
                for (int i = 1; i < result.Length; i++)
                {
                    ReisterMap.Reg[i].RegVal = result[i];
                   
                }


            }


        }

        /// <summary>
        /// Writes one 16-bit value to one register of one DUT and succeeds only on RSP_ACK. Both
        /// addresses are range-checked as in ReadRegister, and every failure is reported with the
        /// same NACK message.
        /// </summary>
        public void WriteRegister(byte dutAddr, byte regAddress, UInt16 regData)
        {

            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] q = new byte[5];
            byte[] data = new byte[5];
            try
            {

                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be in 0 .. 3 range");
                }

                if (regAddress > MAX_AD5758_NB_ADDR)
                {
                    throw new ApplicationException("Wrong argument, address is out of AD5758 adress range");
                }

                data[0] = 1;
                data[1] = dutAddr;
                data[2] = regAddress;

                // The value is sent high byte first; for example, 0xABCD gives data[3] = 0xAB and
                // data[4] = 0xCD.
                data[3] = (byte)(regData >> 8);
                data[4] = (byte)(regData & 0x00FF);

                byte[] r = new byte[200];

                SendQuery(Cmd.GlueCmd.CMD_5758_REG_WRITE, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command WriteRegister, NACK received");
            }

            catch
            {
                throw new ApplicationException("Command WriteRegister, NACK received");
            }
        }

        /// <summary>
        /// Sends the clear-faults command for one DUT, with the payload being a leading 1 and then
        /// the DUT address; only the response code is checked.
        /// </summary>
        public void ClearFaults(byte dutAddr)
        {

            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] q = new byte[2];
            byte[] data = new byte[2];

            try
            {
                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be in 0 .. 3 range");
                }

                data[0] = 1;
                data[1] = dutAddr;

                byte[] r = new byte[200];

                SendQuery(Cmd.GlueCmd.CMD_5758_CLEAR_FAULTS, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command ClearFaults, NACK received");
            }

            catch
            {
                throw new ApplicationException("Command ClearFaults, NACK received");
            }
        }

        /// <summary>
        /// Returns four reply bytes as one 32-bit value taken low byte first. Failures are reported
        /// with the generic NACK message.
        /// </summary>
        public UInt32 ReadStatusRegister(byte dutAddr)
        {
            UInt32 result = 0;

            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] data = new byte[2];

            // The payload is filled before the range check runs; a DUT address that is too high
            // still throws before anything is sent.
            data[0] = 0;
            data[1] = dutAddr;

            byte[] q = new byte[200];

            try
            {
                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be in 0 .. 3 range");
                }

                q = SendQuery(Cmd.GlueCmd.CMD_5758_STAUS_READ, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command ReadStatusRegister, NACK received");
            }

            catch
            {
                throw new ApplicationException("Command ReadStatusRegister, NACK received");
            }
            finally
            {
                // Runs on the error path as well. On success, the bytes 78 56 34 12 give
                // 0x12345678.
                result = (UInt32)((UInt32)(q[3]) << 24 | (UInt32)(q[2]) << 16 | (UInt32)(q[1]) << 8 | (UInt32)(q[0]));
            }

            return (result);
        }

        /// <summary>
        /// Sends a 16-bit code, high byte first, for one DUT. Errors are rewrapped with the full
        /// text of the inner exception, which includes its type and stack trace.
        /// </summary>
        public void SetPpcValue(byte dutAddr, UInt16 ppcCode)
        {
            try
            {
                Cmd pCmd = new Cmd();

                byte[] command = new byte[Cmd.SizeOfPack];

                ushort shortanswer = 5982;

                byte[] data = new byte[4];

                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be 0 .. 3 range");
                }

                data[0] = 0;
                data[1] = dutAddr;
                // Example: 0x0123 gives data[2] = 0x01 and data[3] = 0x23.
                data[2] = (byte)(ppcCode >> 8);
                data[3] = (byte)ppcCode;

                byte[] q = new byte[200];

                SendQuery(Cmd.GlueCmd.CMD_5758_SET_PPC, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException(" NACK received");

            }
            catch (Exception ex)
            {
                // Concatenating ex calls its ToString, so the range-check message arrives together
                // with the exception type and stack trace.
                throw new ApplicationException("Command SetPpcValue" + ex);
            }
        }

        /// <summary>
        /// Same layout and error handling as SetPpcValue, but sent with CMD_5758_SET_OUTPUT: a
        /// leading 0, the DUT address, then the code high byte first.
        /// </summary>
        public void SetDacValue(byte dutAddr, UInt16 dacCode)
        {
            try
            {
                Cmd pCmd = new Cmd();

                byte[] command = new byte[Cmd.SizeOfPack];

                ushort shortanswer = 5982;

                byte[] data = new byte[4];

                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be 0 .. 3 range");
                }

                data[0] = 0;
                data[1] = dutAddr;
                data[2] = (byte)(dacCode >> 8);
                data[3] = (byte)dacCode;

                byte[] q = new byte[200];

                SendQuery(Cmd.GlueCmd.CMD_5758_SET_OUTPUT, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException(" NACK received");

            }
            catch (Exception ex)
            {
                throw new ApplicationException("Command SetDacValue" + ex);
            }

        }
            /// <summary>
            /// Sends the hardware-reset command with four zero bytes and no DUT address, so it
            /// addresses no single device.
            /// </summary>
            public void HwReset()
            {
                try
                {
                    Cmd pCmd = new Cmd();

                    byte[] command = new byte[Cmd.SizeOfPack];
                    ushort shortanswer = 5982;

                     byte[] data = new byte[4];

                    byte[] q = new byte[200];

                // Only the response code decides success; the reply payload is not read.
                SendQuery(Cmd.GlueCmd.CMD_5758_HW_RESET, data, out shortanswer);

                    if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                        throw new ApplicationException("NACK received");
                  }
                  catch (Exception ex)
                    {
                        throw new ApplicationException("Command HW Reset" + ex);
                    }
            }

        /// <summary>
        /// Sends the read-back command for one DUT and checks only the response code. The returned
        /// payload is kept in q but not used or returned.
        /// </summary>
        public void HWResRegReadBack(byte dutAddr)
        {
            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] data = new byte[2];

            try
            {
                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be 0 .. 3 range");
                }

                data[0] = 1;
                data[1] = dutAddr;

                byte[] q = new byte[200];

                q = SendQuery(Cmd.GlueCmd.CMD_5758_HWRES_READBACK, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command HWResRegReadBack, NACK received");

            }

            catch
            {
                throw new ApplicationException("Command HWResRegReadBack, NACK received");
            }
        }

        /// <summary>
        /// Sends a register address and a 16-bit value, high byte first, with the write-back
        /// command. Only the DUT address is range-checked here; regAddress goes out as given.
        /// </summary>
        public void HWResRegWriteFW(byte dutAddr, byte regAddress, UInt16 regData)
        {
            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] q = new byte[5];
            byte[] data = new byte[5];



            try
            {

                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be 0 .. 3 range");
                }

                data[0] = 1;
                data[1] = dutAddr;
                data[2] = regAddress;

                data[3] = (byte)(regData >> 8);
                data[4] = (byte)regData;


                byte[] r = new byte[200];

                SendQuery(Cmd.GlueCmd.CMD_5758_HWRES_WRITEBACK, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command HWResRegWriteFW, NACK received");
            }

            catch
            {
                throw new ApplicationException("Command HWResRegWriteFW, NACK received");
            }


        }

        /// <summary>
        /// Reads nbBytes bytes starting at a flash address of at most 0xFFFFFF and returns the
        /// unpacked reply payload as is. The payload's length depends on the reply, not on nbBytes.
        /// </summary>
        public byte[] ReadFromFlash(UInt32 flashAddress, byte nbBytes)
        {
            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] data = new byte[6];
            // This check is outside the try block, so its own message reaches the caller.
            if (flashAddress > MAX_SPIFLASH_ADDR)
            {
                throw new ApplicationException("Wrong argument, address is out of AD5758 adress range");
            }

            byte[] q = new byte[200];
            try
            {

                data[0] = 1;
                // The address is sent as four bytes, high byte first; for example, 0x123456 gives
                // 00 12 34 56, so the first byte is always 0 within the allowed range.
                data[1] = (byte)(flashAddress >> 24);
                data[2] = (byte)(flashAddress >> 16);
                data[3] = (byte)(flashAddress >> 8);
                data[4] = (byte)flashAddress;
                data[5] = nbBytes;

                q = SendQuery(Cmd.GlueCmd.CMD_FLASH_READ, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command ReadFlash, NACK received");

            }

            catch
            {
                throw new ApplicationException("Command ReadFlash, NACK received");
            }

            return (q);

        }

        /// <summary>
        /// Writes the first nbBytes bytes of dataBuffer at a flash address, up to 8 bytes per call.
        /// The payload is 6 header bytes followed by the data.
        /// </summary>
        public void WriteToFlash(UInt32 flashAddress, byte[] dataBuffer, byte nbBytes)
        {
            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            // The buffer is sized before nbBytes is checked; a value over 8 throws before anything
            // is sent.
            byte[] data = new byte[6 + nbBytes];
            if (flashAddress > MAX_SPIFLASH_ADDR)
            {
                throw new ApplicationException("Wrong argument, address is out of AD5758 adress range");
            }

            // With at most 8 data bytes the payload is at most 14 bytes, which SendQuery also
            // compares with Cmd.SizeOfPack.
            if (nbBytes > 8)
            {
                throw new ApplicationException("Wrong argument, can't write more than 8 bytes at once");
            }

            try
            {
                data[0] = 1;
                data[1] = (byte)(flashAddress >> 24);
                data[2] = (byte)(flashAddress >> 16);
                data[3] = (byte)(flashAddress >> 8);
                data[4] = (byte)flashAddress;
                data[5] = nbBytes;

                // If dataBuffer is shorter than nbBytes, the copy throws and the caller sees the
                // generic NACK message.
                Buffer.BlockCopy(dataBuffer, 0, data, 6, nbBytes);

                byte[] q = new byte[200];

                SendQuery(Cmd.GlueCmd.CMD_FLASH_WRITE, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command WriteToFlash, NACK received");

            }

            catch
            {
                throw new ApplicationException("Command WriteToFlash, NACK received");
            }
        }

        /// <summary>
        /// Asks the board to save its configuration to flash, sending a single zero byte, and
        /// checks only the response code.
        /// </summary>
        public void StoreConfigInFlash()
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[2];
            UInt16[] _FwVersion = new UInt16[2];

            byte[] cmd = new byte[1];

            try
            {
                q = SendQuery(Cmd.GlueCmd.CMD_STORE_CFG_TO_FLASH, cmd, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command StoreConfigInFlash, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }


        }

        /// <summary>
        /// Erases one flash block; the block number is sent after a leading 1 and is not
        /// range-checked.
        /// </summary>
        public void EraseFlashBlock(byte flashBlock)
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[2];

            byte[] cmd = new byte[2];
            cmd[0] = 1;
            cmd[1] = flashBlock;

            try
            {
                q = SendQuery(Cmd.GlueCmd.CMD_FLASH_ERASE_64K, cmd, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command EraseFlashBlock, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }


        }

        /// <summary>
        /// Sends the erase command for the results area with a one-byte payload of 1. The area's
        /// bounds are not part of the request.
        /// </summary>
        public void EraseResultsFlash()
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[2];
            UInt16[] _FwVersion = new UInt16[2];

            byte[] cmd = new byte[1];
            cmd[0] = 1;

            try
            {
                q = SendQuery(Cmd.GlueCmd.CMD_FLASH_ERASE_DATA, cmd, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command EraseResultsFlash, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }


        }

        /// <summary>
        /// Same pattern as EraseResultsFlash, but sent with the fault-area erase command.
        /// </summary>
        public void EraseFaultFlash()
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[2];
            UInt16[] _FwVersion = new UInt16[2];

            byte[] cmd = new byte[1];
            cmd[0] = 1;


            try
            {
                q = SendQuery(Cmd.GlueCmd.CMD_FLASH_ERASE_FAULT, cmd, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command EraseFaultFlash, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Same pattern as EraseResultsFlash, but sent with the configuration-area erase command.
        /// </summary>
        public void EraseConfigFlash()
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[2];
            UInt16[] _FwVersion = new UInt16[2];

            byte[] cmd = new byte[1];
            cmd[0] = 1;

            try
            {
                q = SendQuery(Cmd.GlueCmd.CMD_FLASH_ERASE_CONFIG, cmd, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command EraseConfigFlash, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Copies the data log from flash into a new text file on the desktop. It reads the length
        /// header, reads the log in 8-byte pieces, writes a header block, and then appends one
        /// decimal value per line.
        /// </summary>
        public void ReadADCFlash()
        {
            byte[] flashExist = new byte[4];
            int k = 0;
            try
            {
                // The first four bytes at LOG_DATA_ADDR hold the log length, high byte first.
                flashExist = ReadFromFlash(LOG_DATA_ADDR, 4);

                // A length with its top bit set becomes negative as an Int32, and the array
                // allocation below then throws; the catch rewraps that error.
                Int32 size = (flashExist[0] << 24 | flashExist[1] << 16 | flashExist[2] << 8 | flashExist[3]);
                byte[] bufOut = new byte[size];

                // Example: a length of 20 gives 2 chunks and a rest of 4, so the reads cover
                // addresses 4 to 11, 12 to 19, and then 20 to 23.
                UInt32 chunks = ((UInt32)size / 8);
                UInt32 rest = ((UInt32)size % 8);


                UInt32 address = LOG_DATA_ADDR + 4;

                byte[] tempBuf = new byte[8];
                if (chunks > 0)
                {
                    for (; chunks > 0; chunks--)
                    {
                        // Each read must return at least 8 payload bytes, otherwise the copy
                        // throws and the whole export stops with no file written.
                        Buffer.BlockCopy(ReadFromFlash(address, 8), 0, bufOut, k, 8);
                        k = k + 8;
                        address += 8;
                    }
                }

                if (rest > 0)
                {
                    // The last short read fills the remainder of bufOut from offset k.
                    Buffer.BlockCopy(ReadFromFlash(address, (byte)rest), 0, bufOut, k, (int)rest);
                }

                // The {0} placeholder is filled with a counter by MakeUniqueFileName; the folder
                // sits under the current user's desktop.
                string fileName = (Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + "\\AD5758_Log\\" + "AD5758_EMC_{0}.log";

                string fileCreatedData = string.Format("{0:D4}.{1:D2}.{2:D2}-{3:D2}.{4:D2}.{5:D2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                // Returns a name not yet on disk, so the header block below is written for a new
                // file.
                string path = MakeUniqueFileName(fileName);

                FileInfo logFile = new FileInfo(path);

                logFile.Directory.Create();

                if (!File.Exists(path))
                {
                    // Create a file to write to.

                    string createText = "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------- " + Environment.NewLine
                                        + path + Environment.NewLine
                                        + "Date and time:" + fileCreatedData + Environment.NewLine
                                        + "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------- " + Environment.NewLine
                                        + "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------- " + Environment.NewLine + Environment.NewLine;
                    File.WriteAllText(path, createText);
                }

                UInt16 value;
                string logLines = null;

                

                // Each line is one big-endian value from two bytes. For example, bytes 01 02 03 04
                // give the lines 258 and 772. An empty log writes no lines.
                for (int i = 0; i < (bufOut.Length - 1); i += 2)
                {
       
                    // With an odd length the last byte has no partner and is not written.
                    value = (UInt16)(bufOut[i] << 8 | bufOut[i + 1]);
                    logLines += string.Join("\t", value);
                    logLines += Environment.NewLine;
                
                }

                // If bufOut is shorter than two bytes, logLines is still null here, and
                // AppendAllText then adds no text after the header.
                File.AppendAllText(path, logLines);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }


        }

        /// <summary>
        /// Works like ReadADCFlash but on the fault log. It reads in 16-byte pieces and writes to a
        /// file whose name contains "Fault".
        /// </summary>
        public void ReadFaultFlash()
        {
            byte[] flashExist = new byte[4];
            int k = 0;
            try
            {
                flashExist = ReadFromFlash(LOG_FAULT_ADDR, 4);

                Int32 size = (flashExist[0] << 24 | flashExist[1] << 16 | flashExist[2] << 8 | flashExist[3]);
                byte[] bufOut = new byte[size];

                // Example: a length of 40 gives 2 chunks and a rest of 8, so 16, 16 and then 8
                // bytes are read.
                UInt32 chunks = ((UInt32)size / 16);
                UInt32 rest = ((UInt32)size % 16);


                // Data reads start 16 bytes past LOG_FAULT_ADDR, although the length read above
                // takes only the first 4 bytes there.
                UInt32 address = LOG_FAULT_ADDR + 16;
                
                byte[] tempBuf = new byte[16];

                if (chunks > 0)
                {
                    for (; chunks > 0; chunks--)
                    {
                        Buffer.BlockCopy(ReadFromFlash(address, 16), 0, bufOut, k, 16);
                        k = k + 16;
                        address += 16;
                    }
                }

                if (rest > 0)
                {
                    Buffer.BlockCopy(ReadFromFlash(address, (byte)rest), 0, bufOut, k, (int)rest);
                }

                // Same folder as the data log; the file name includes "Fault" before the counter.
                string fileName = (Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + "\\AD5758_Log\\" + "AD5758_EMC_Fault{0}.log";

                string fileCreatedData = string.Format("{0:D4}.{1:D2}.{2:D2}-{3:D2}.{4:D2}.{5:D2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                string path = MakeUniqueFileName(fileName);

                FileInfo logFile = new FileInfo(path);

                logFile.Directory.Create();

                if (!File.Exists(path))
                {
                    // Create a file to write to.

                    string createText = "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------- " + Environment.NewLine
                                        + path + Environment.NewLine
                                        + "Date and time:" + fileCreatedData + Environment.NewLine
                                        + "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------- " + Environment.NewLine
                                        + "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------- " + Environment.NewLine + Environment.NewLine;
                    File.WriteAllText(path, createText);
                }
                
                UInt16 value;
                string logLines = null;

                for (int i = 0; i < (bufOut.Length - 1); i += 2)
                {
                    
                    value = (UInt16)(bufOut[i] << 8 | bufOut[i + 1]);
                    logLines += string.Join("\t", value);
                    logLines += Environment.NewLine;
                }
     
                File.AppendAllText(path, logLines);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }



        }


      
        /// <summary>
        /// Fills the {0} in file with 0, 1, 2 and so on, and returns the first resulting path that
        /// does not exist. For example, if "AD5758_EMC_0.log" exists but "AD5758_EMC_1.log" does
        /// not, the second is returned. The name must hold a {0} placeholder: without one, every i
        /// gives the same path, and the loop ends only once that path is free.
        /// </summary>
        public string MakeUniqueFileName(string file)
        {
            string path = Path.GetDirectoryName(file);

            string localpath;

            for (int i = 0; ; i++)
            {
                // The formatted name is already a full path, and Path.Combine returns a rooted
                // second argument unchanged, so the directory part has no effect here.
                localpath = Path.Combine(path, String.Format(file, i));
                
                if (!File.Exists(localpath))
                {
                    return localpath;
                }
            }
        }

        /// <summary>
        /// Loads "register" elements from an XML file and appends them to ReisterMap. Each element
        /// needs name, address and value children, with address and value written in hex. Calling
        /// this twice appends the list twice.
        /// </summary>
        public void GetRegisterList(string name)
        {
            try
            {
                XElement xLoad = XElement.Load(name);

                IEnumerable<Regdat> regList = from reg in xLoad.Descendants("register")
                                              select
                                              new Regdat
                                              {
                                                  // A missing name, address or value child throws when
                                                  // the list is built; the error is rewrapped with the
                                                  // method name.
                                                  Name = reg.Element("name").Value,
                                                  RegAddr = (byte)Convert.ToInt32(reg.Element("address").Value, 16),
                                                  RegVal = (UInt16)Convert.ToInt32((reg.Element("value").Value), 16)
                                              };
                // Convert.ToInt32 with base 16 turns "1A" into 26; the casts then keep only the
                // low 8 bits of the address and the low 16 bits of the value.
                List<Regdat> registers = regList.ToList();

                for (int i = 0; i < regList.Count<Regdat>(); i++)
                {
                    // New Regdat objects are added, so the map does not share instances with the
                    // list built from the XML.
                    ReisterMap.Reg.Add(new Regdat {Name = registers[i].Name, RegAddr = registers[i].RegAddr, RegVal = registers[i].RegVal });
                }

            }
            catch (Exception e)
            {
                throw new ApplicationException("Command GetRegisterList: " + e.Message);
            }

        }

        /// <summary>
        /// Writes every register listed in an XML file to one device, in file order, and then sends
        /// the init command with the DAC value. The file format is the one GetRegisterList reads.
        /// </summary>
        public void ApplyConfig(string fileName, UInt16 dacOutputValue, byte devAddr)
        {

            try
            {
                XElement xLoad = XElement.Load(fileName);

                IEnumerable<Regdat> regList = from reg in xLoad.Descendants("register")
                                              select
                                              new Regdat
                                              {
                                                  Name = reg.Element("name").Value,
                                                  RegAddr = (byte)Convert.ToInt32(reg.Element("address").Value,16),
                                                  RegVal = (UInt16)Convert.ToInt32((reg.Element("value").Value), 16)
                                              };
                List<Regdat> registers = regList.ToList();

                for (int i = 0; i < regList.Count<Regdat>(); i++)
                {

                    // StructWrite throws on the first failure, which stops the loop; registers
                    // already written stay written, and initDUT is not sent.
                    StructWrite(devAddr, registers[i].RegAddr, registers[i].RegVal);
                }

                // Runs only after every register write has been acknowledged.
                initDUT(devAddr, dacOutputValue);

            }
            catch (Exception e)
            {
                throw new ApplicationException("Command ApplyConfig " + e.Message);
            }



        }

        /// <summary>
        /// Sends the init command with the DUT address and a 16-bit DAC value, high byte first.
        /// dutAddr is not range-checked here.
        /// </summary>
        public void initDUT(byte dutAddr, UInt16 _dacOutputValue)
        {
            ushort shortanswer = 5982;
            byte[] q = new byte[200];

            byte[] cmd = new byte[4];

            cmd[0] = 0;
            cmd[1] = dutAddr;
            // Example: 0x8000 gives cmd[2] = 0x80 and cmd[3] = 0x00.
            cmd[2] = (byte)(_dacOutputValue >> 8);
            cmd[3] = (byte)_dacOutputValue;
            
            try
            {
                SendQuery(Cmd.GlueCmd.CMD_5758_INIT, cmd, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command initDUT, NACK received");
            }

            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Writes one register in the same way as WriteRegister but with CMD_5758_STRUCT_WRITE.
        /// Errors keep their message behind the "Command StructWrite" prefix, so ApplyConfig can
        /// report which check failed.
        /// </summary>
        private void StructWrite(byte dutAddr, byte regAddress, UInt16 regData)
        {
            Cmd pCmd = new Cmd();

            byte[] command = new byte[Cmd.SizeOfPack];

            ushort shortanswer = 5982;

            byte[] q = new byte[5];
            byte[] data = new byte[5];
            try
            {
                if (dutAddr > MAX_AD5758_DUT_ADDR)
                {
                    throw new ApplicationException("Wrong argument, DUT address should be in 0 .. 3 range");
                }

                if (regAddress > MAX_AD5758_NB_ADDR)
                {
                    throw new ApplicationException("Wrong argument, address is out of AD5758 adress range");
                }
                
                data[0] = 1;
                data[1] = dutAddr;
                data[2] = regAddress;
                data[3] = (byte)(regData >> 8);
                data[4] = (byte)(regData & 0x00FF);

                byte[] r = new byte[200];

                // Payload layout: a leading 1, the DUT address, the register address, then the
                // value high byte first.
                SendQuery(Cmd.GlueCmd.CMD_5758_STRUCT_WRITE, data, out shortanswer);

                if (shortanswer != (ushort)Cmd.ReponseCmd.RSP_ACK)
                    throw new ApplicationException("Command StructWrite, NACK received");
            }

            catch(Exception e)
            {
                throw new ApplicationException("Command StructWrite " + e.Message);
            }

        }
    }
}
