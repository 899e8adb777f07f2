/*
 * Opens a serial port and runs a background thread that reads its bytes into a circular buffer,
 * cuts them into frames that begin with 0x7e and carry a two-byte length, and raises one event per
 * frame, chosen by the frame's fourth byte. OpenConnection builds the port on first use and starts
 * both the receive thread and a timer whose callback watches the system port list, reopening the
 * port itself after a replug. CloseConnection stops the loop through a shared volatile flag and by
 * closing the port, then waits for the thread. Frame handlers run on the receive thread, and each
 * gets its own new array.
 */
using System;
using System.Linq;
using System.IO.Ports;
using CircularBuffer;
using System.Threading;

namespace SerialComm
{
    /// <summary>
    /// Wraps a frame whose fourth byte is 0xfd, raised through OnStreamReceiving; Response returns
    /// the very array given to the constructor, not a copy.
    /// </summary>
    public class StreamDataEventArgs : System.EventArgs
    {
        private byte[] _bytes;
        public StreamDataEventArgs(byte[] bytes)
        {
            this._bytes = bytes;
        }
        public byte[] Response
        {
            get { return _bytes; }
        }
    }

    public class StreamPaceDataEventArgs : System.EventArgs
    {
        private byte[] _bytes;
        public StreamPaceDataEventArgs(byte[] bytes)
        {
            this._bytes = bytes;
        }
        public byte[] Response
        {
            get { return _bytes; }
        }
    }

    public class StatusDataEventArgs : System.EventArgs
    {
        private byte[] _bytes;
        public StatusDataEventArgs(byte[] bytes)
        {
            this._bytes = bytes;
        }
        public byte[] Response
        {
            get { return _bytes; }
        }
    }
    public class ErrorDataEventArgs : System.EventArgs
    {
        private byte[] _bytes;
        public ErrorDataEventArgs(byte[] bytes)
        {
            this._bytes = bytes;
        }
        public byte[] Response
        {
            get { return _bytes; }
        }
    }
    /// <summary>
    /// Wraps a frame whose fourth byte is 0xff, raised through OnCmdQueryReceiving; like the other
    /// argument types, it hands back the array reference it was given.
    /// </summary>
    public class CmdQueryDataEventArgs : System.EventArgs
    {
        private byte[] _bytes;
        public CmdQueryDataEventArgs(byte[] bytes)
        {
            this._bytes = bytes;
        }
        public byte[] Response
        {
            get { return _bytes; }
        }
    }

    public class SerialCommClient : IDisposable
    {
        private string _port;
        private string _baudRate;
        private string _dataBits;
        private string _stopBits;
        private string _parity;
        /// <summary>
        /// Volatile because CloseConnection sets it on the caller's thread while the receive loop
        /// reads it on its own; the loop also sets it itself when the port fails.
        /// </summary>
        private volatile bool _shouldStop;
        private SerialPort _serialPort;
        private System.Threading.Thread serThread;
        private DateTime _lastReceive;
        private const int freqCriticalLimit = 20;
        private Timer heartBeatTimer;
        /// <summary>
        /// Starts true, so PortCheck and CloseConnection do nothing until an open succeeds; being
        /// public, writes from outside also steer those checks.
        /// </summary>
        public bool isPortDisconnected = true;

        /// <summary>
        /// Settings are kept as strings and parsed only when OpenConnection first builds the port;
        /// stop bits and parity go through the switches there, where a value matching no case gives
        /// One stop bit or no parity.
        /// </summary>
        public SerialCommClient(string port)
        {
            _port = port;
            _baudRate = "460800";
            _dataBits = "8";
            _stopBits = "two";
            _parity = "none";
            _lastReceive = DateTime.MinValue;
        }

        /// <summary>
        /// baudRate must parse as an integer, or the first OpenConnection call fails and returns
        /// false.
        /// </summary>
        public SerialCommClient(string port, string baudRate)
            : this(port)
        {
            _baudRate = baudRate;
        }
        /// <summary>
        /// Both frame events are raised on the receive thread, so a slow handler delays the reading
        /// of later frames.
        /// </summary>
        public event EventHandler<StreamDataEventArgs> OnStreamReceiving;
        public event EventHandler<CmdQueryDataEventArgs> OnCmdQueryReceiving;
        public delegate void DeviceDisconnected(string SerialPortName);
        public delegate void DeviceConnected(string SerialPortName);
        /// <summary>
        /// Raised from the timer callback, which runs on a thread-pool thread, with the port name
        /// as its argument.
        /// </summary>
        public event DeviceDisconnected OnDeviceDisconnected;
        public event DeviceConnected OnDeviceConnected;

        public string Port
        {
            get
            { return _port; }
        }
        public string BaudRate
        {
            get
            {
                return _baudRate;
            }
        }
        public string DataBits
        {
            get
            {
                return _dataBits;
            }
        }
        public string StopBits
        {
            get
            {
                return _stopBits;
            }
        }
        public string Parity
        {
            get
            {
                return _parity;
            }
        }
        /// <summary>
        /// Timer callback. It reports a disconnect once the port is closed or no longer listed (the
        /// adapter was unplugged), and closes it, which ends the receive loop. When the port name is
        /// listed again while flagged as disconnected, it opens the port again and reports a connect
        /// once that succeeded. The flag keeps each event from firing on every tick.
        /// </summary>
        private void PortCheck(Object state)
        {
            // Any exception during a check ends this tick without an event.
            try
            {
                if (!isPortDisconnected && (!_serialPort.IsOpen || !SerialPort.GetPortNames().Contains(_serialPort.PortName)))
                {
                    isPortDisconnected = true;
                    _serialPort.Close();
                    if (OnDeviceDisconnected != null)
                    {
                        OnDeviceDisconnected(_serialPort.PortName);
                    }
                }
                // OpenConnection replaces the running timer with a new one, so a reopen restarts
                // the 1000 ms delay before the next check.
                if (isPortDisconnected && SerialPort.GetPortNames().Contains(_serialPort.PortName) && OpenConnection())
                {
                    if (OnDeviceConnected != null)
                    {
                        OnDeviceConnected(_serialPort.PortName);
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Reads the live SerialPort, so it needs the object built by OpenConnection; before that
        /// or after Dispose, _serialPort is null.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return string.Format("[Serial] Port: {0} | Baudrate: {1}| DataBits: {2},| StopBits: {3}| Parity: {4}", _serialPort.PortName, _serialPort.BaudRate, _serialPort.DataBits, _serialPort.StopBits, _serialPort.Parity);
            }
        }
        public bool OpenConnection()
        {
            try
            {
                // The port check starts 1000 ms after opening and repeats every 1500 ms. A new
                // timer is made on each call, in place of the previous one.
                if (heartBeatTimer != null)
                    heartBeatTimer.Dispose();
                heartBeatTimer = new Timer(new TimerCallback(PortCheck), null, 1000, 1500);
                // Settings are applied only when the SerialPort is first created; later calls
                // reuse that object with the settings it already has.
                if (_serialPort == null)
                {
                    _serialPort = new SerialPort();
                    _serialPort.PortName = _port;
                    // int.Parse throws on a non-numeric string, and the catch below turns that
                    // into a false result.
                    _serialPort.BaudRate = int.Parse(_baudRate);
                    _serialPort.DataBits = int.Parse(_dataBits);
                    _serialPort.StopBits = System.IO.Ports.StopBits.One;
                    _serialPort.Handshake = Handshake.None;
                    _serialPort.Parity = System.IO.Ports.Parity.None;

                    // Matching is exact: "1p5" gives OnePointFive, "2" gives Two, and any other
                    // string gives One.
                    switch (_stopBits)
                    {
                        case "1":
                            _serialPort.StopBits = System.IO.Ports.StopBits.One;
                            break;
                        case "1p5":
                            _serialPort.StopBits = System.IO.Ports.StopBits.OnePointFive;
                            break;
                        case "2":
                            _serialPort.StopBits = System.IO.Ports.StopBits.Two;
                            break;
                        default:
                            _serialPort.StopBits = System.IO.Ports.StopBits.One;
                            break;
                    }
                    // Case-sensitive, so "none" falls to the default, which is also None.
                    switch (_parity)
                    {
                        case "None":
                            _serialPort.Parity = System.IO.Ports.Parity.None;
                            break;
                        case "Odd":
                            _serialPort.Parity = System.IO.Ports.Parity.Odd;
                            break;
                        case "Even":
                            _serialPort.Parity = System.IO.Ports.Parity.Even;
                            break;
                        case "Mark":
                            _serialPort.Parity = System.IO.Ports.Parity.Mark;
                            break;
                        case "Space":
                            _serialPort.Parity = System.IO.Ports.Parity.Space;
                            break;
                        default:
                            _serialPort.Parity = System.IO.Ports.Parity.None;
                            break;
                    }
                }
                if (!_serialPort.IsOpen)
                {
                    // Infinite timeouts let Read and Write block until data moves; the loop calls
                    // Read only after BytesToRead reported bytes.
                    _serialPort.ReadTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;
                    _serialPort.WriteTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;
                    _shouldStop = false;
                    // Created before Open, so a failing Open leaves it unstarted; as a background
                    // thread it does not keep the process alive.
                    serThread = new System.Threading.Thread(SerialReceiving);
                    serThread.Priority = System.Threading.ThreadPriority.Highest;
                    serThread.Name = "SerialHandle" + serThread.ManagedThreadId;
                    serThread.IsBackground = true;
                    _serialPort.Open();
                    if (_serialPort.IsOpen)
                    {
                        _shouldStop = false;
                        serThread.Start();
                    }
                }
                // Flagged as connected only once the port is open, so closing after a failed open
                // does nothing.
                isPortDisconnected = false;
            }
            catch (Exception)
            {
                // A port that did not open is not checked.
                heartBeatTimer.Dispose();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stores all five settings as given, then opens as the parameterless overload does.
        /// </summary>
        public bool OpenConnection(string port, string baudRate, string dataBits, string stopBits, string parity)
        {
            _port = port;
            _baudRate = baudRate;
            _dataBits = dataBits;
            _stopBits = stopBits;
            _parity = parity;
            return OpenConnection();
        }
        public void CloseConnection()
        {
            // Runs only while flagged as connected, so a second call returns at once. Closing the
            // port ends the loop through its IsOpen check or the exception from BytesToRead or
            // Read; Join then waits for that. It must not be called from a frame handler, which
            // runs on the very thread being joined.
            if (_serialPort != null && !isPortDisconnected)
            {
                isPortDisconnected = true;
                _shouldStop = true;
                _serialPort.Close();
                serThread.Join();
                heartBeatTimer.Dispose();
            }
        }
        /// <summary>
        /// Returns the result of the fresh open; the close step does nothing if the port is already
        /// flagged as disconnected.
        /// </summary>
        public bool ResetConnection()
        {
            CloseConnection();
            return OpenConnection();
        }

        public void Transmit(byte[] packet)
        {
            // Needs an opened port; sends the whole packet in one call and, with WriteTimeout
            // infinite, has no time limit.
            _serialPort.Write(packet, 0, packet.Length);
        }
        public int Receive(byte[] bytes, int offset, int count)
        {
            int iReceived = 0;
            // A count of zero returns 0 without touching the port; otherwise Read may return fewer
            // bytes than asked.
            if (count > 0)
            {
                iReceived = _serialPort.Read(bytes, offset, count);
            }
            return iReceived;
        }
        public void Dispose()
        {
            // Closing first makes the receive thread end before the port object is disposed and
            // cleared.
            CloseConnection();
            if (_serialPort != null || !isPortDisconnected)
            {
                _serialPort.Dispose();
                _serialPort = null;
            }
        }
        private void SerialReceiving()
        {
            // Holds up to 4048 bytes across passes so that a frame split over several reads is
            // joined; the counters are set again before each use.
            CircularBuffer<byte> cBuffer = new CircularBuffer<byte>(4048);
            int indexFirstOccurance = 0;
            int inQue = 0;
            int dataLength = 0;
            // Polls BytesToRead on every pass rather than blocking in Read, so _shouldStop is seen
            // between passes.
            while (!_shouldStop)
            {
                if (!_serialPort.IsOpen)
                {
                    _shouldStop = true;
                    return;
                }
                try
                {
                    inQue = _serialPort.BytesToRead;
                }
                catch
                {
                    _shouldStop = true;
                    break;
                }

                // A pass also runs on what is already buffered, so frames that arrived together
                // are taken one per pass without waiting for more bytes.
                if (inQue > 0 || cBuffer.Size >= 6)
                {
                    // When the pass runs only on buffered bytes, inQue is 0, which gives an empty
                    // array and a Receive that reads nothing.
                    byte[] cReceived = new byte[inQue];
                    int iReceived = 0;
                    bool startFound = false;
                    // The port may be closed between BytesToRead and the read; the loop then ends.
                    try
                    {
                        iReceived = Receive(cReceived, 0, inQue);
                    }
                    catch
                    {
                        _shouldStop = true;
                        break;
                    }
                    for (int i = 0; i < iReceived; i++)
                    {
                        cBuffer.PushBack(cReceived[i]);
                    }
                    int count = 0;
                    // Finds the index of the first 0x7e; with none found nothing is removed, and
                    // the bytes stay buffered.
                    foreach (var x in cBuffer)
                    {
                        if (x == 0x7e)
                        {
                            indexFirstOccurance = count;
                            startFound = true;
                            break;
                        }
                        count++;
                    }
                    if (startFound)
                    {
                        // Drops everything before the start byte; an index of 3 pops three bytes,
                        // so the frame then begins at position 0.
                        for (int i = indexFirstOccurance; i > 0; i--)
                        {
                            cBuffer.PopFront();
                        }
                        if (cBuffer.Size >= 6)
                        {
                            byte[] dataChunk = cBuffer.ToArray();
                            // Bytes 1 and 2 are a big-endian count; the whole frame is that count
                            // plus 2, start byte included. For example, 0x00 0x0A gives 10 + 2 =
                            // 12 bytes.
                            dataLength = ((dataChunk[1] << 8) + dataChunk[2]) + 2;
                            // A frame is cut only once it is fully buffered; a partial frame waits
                            // for the next read. A declared length under 6 cannot hold the type
                            // byte, and one over the buffer's capacity can never be buffered: the
                            // start byte is dropped and the search goes on after it.
                            if (dataLength < 6 || dataLength > cBuffer.Capacity)
                            {
                                cBuffer.PopFront();
                            }
                            else if (cBuffer.Size >= dataLength)
                            {
                                byte[] cDataRes = new byte[dataLength];
                                Buffer.BlockCopy(dataChunk, 0, cDataRes, 0, dataLength);
                                // The fourth byte picks the event, 0xfd for stream frames and 0xff
                                // for command frames; a frame with any other value is still
                                // removed below, without an event.
                                if (cDataRes[3] == 0xfd) //StreamData
                                {
                                    OnSerialStreamReceiving(cDataRes);
                                }
                                else if (dataChunk[3] == 0xff) //CmdData
                                {
                                    OnSerialCmdQueryReceiving(cDataRes);
                                }
                                // Removes exactly the frame just taken, stopping early only if the
                                // buffer empties, so the next pass starts at whatever followed it.
                                for (int i = dataLength; (i > 0 && cBuffer.Size > 0); i--)
                                {
                                    cBuffer.PopFront();
                                }
                            }
                        }
                        startFound = false;
                    }
                }

            }
        }
        /// <summary>
        /// The handler gets the array built for this single frame, so keeping it does not tie it to
        /// the buffer.
        /// </summary>
        private void OnSerialStreamReceiving(byte[] res)
        {
            if (OnStreamReceiving != null)
            {
                OnStreamReceiving(this, new StreamDataEventArgs(res));
            }
        }
        private void OnSerialCmdQueryReceiving(byte[] res)
        {
            if (OnCmdQueryReceiving != null)
            {
                OnCmdQueryReceiving(this, new CmdQueryDataEventArgs(res));
            }
        }
    }
}
