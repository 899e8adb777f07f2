// Stand-in for System.Management's WMI searcher (WMI is a Windows service): it answers
// "SELECT * FROM Win32_PnPEntity [WHERE ClassGuid=...]" from this machine. Each serial port that
// exists (SerialPort.GetPortNames) is one Plug and Play entry of the Ports class, with the ids the
// system gives it (USB vendor and product from sysfs, else the kernel's modalias), unless a
// declaration file /tmp/usb-serial-ports/<port name> names its Plug and Play id, as the board
// stand-in does for the USB serial adapter it stands for. Caption ends in "(<port>)".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private const string PortsClassGuid = "{4d36e978-e325-11ce-bfc1-08002be10318}";
        private const string DeclarationFolder = "/tmp/usb-serial-ports";

        private readonly string queryString;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>Holds nothing to release here.</summary>
        public void Dispose()
        {
        }

        public ManagementObjectCollection Get()
        {
            Match query = Regex.Match(queryString,
                @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+ClassGuid\s*=\s*[""']([^""']*)[""'])?\s*$", RegexOptions.IgnoreCase);
            if (!query.Success)
                throw new ArgumentException("Query not answered here: " + queryString);
            var found = new List<ManagementObject>();
            bool ports = query.Groups[2].Success ? string.Equals(query.Groups[2].Value, PortsClassGuid, StringComparison.OrdinalIgnoreCase) : true;
            if (string.Equals(query.Groups[1].Value, "Win32_PnPEntity", StringComparison.OrdinalIgnoreCase) && ports)
                foreach (string port in SerialPort.GetPortNames())
                    found.Add(PortEntry(port));
            return new ManagementObjectCollection(found);
        }

        private static ManagementObject PortEntry(string port)
        {
            string name = Path.GetFileName(port);
            string declaration = Path.Combine(DeclarationFolder, name);
            string id = File.Exists(declaration) ? File.ReadAllText(declaration).Trim() : SystemId(name);
            string caption = id.StartsWith(@"USB\", StringComparison.OrdinalIgnoreCase) ? "USB Serial Port" : "Communications Port";
            var entry = new ManagementObject();
            entry.Properties["DeviceID"] = id;
            entry.Properties["PNPDeviceID"] = id;
            entry.Properties["Caption"] = string.Format("{0} ({1})", caption, port);
            return entry;
        }

        /// <summary>USB\VID_v&amp;PID_p\name for a port on a USB device, else the device's modalias.</summary>
        private static string SystemId(string name)
        {
            string device = "/sys/class/tty/" + name + "/device";
            if (!Directory.Exists(device))
                return @"ROOT\PORTS\" + name.ToUpperInvariant();
            for (var dir = new DirectoryInfo(Path.GetFullPath(new DirectoryInfo(device).FullName)); dir != null; dir = dir.Parent)
            {
                string vid = Path.Combine(dir.FullName, "idVendor"), pid = Path.Combine(dir.FullName, "idProduct");
                if (File.Exists(vid) && File.Exists(pid))
                    return string.Format(@"USB\VID_{0}&PID_{1}\{2}", File.ReadAllText(vid).Trim().ToUpperInvariant(), File.ReadAllText(pid).Trim().ToUpperInvariant(), name);
            }
            string modalias = Path.Combine(device, "modalias");
            return File.Exists(modalias) ? File.ReadAllText(modalias).Trim().ToUpperInvariant() : @"ROOT\PORTS\" + name.ToUpperInvariant();
        }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection : IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objects);
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            private readonly List<ManagementObject> objects;
            private int index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> objects)
            {
                this.objects = objects;
            }

            public ManagementBaseObject Current
            {
                get { return objects[index]; }
            }

            public bool MoveNext()
            {
                return ++index < objects.Count;
            }

            public void Dispose()
            {
            }
        }
    }
}
