// Stand-in for Vestris.VMWareLib and a VMware server: it prints each call, keeps snapshots in memory
// and connects to localhost alone.
using System;
using System.Collections.Generic;

namespace Vestris.VMWareLib
{
    public class VMWareVirtualHost : IDisposable
    {
        public void ConnectToVMWareVIServer(string hostName, string username, string password)
        {
            // Only localhost is accepted in this stub, and any other host throws, whereas the real
            // library tries to connect to the named server.
            if (hostName != "localhost")
            {
                throw new InvalidOperationException("Cannot connect to " + hostName);
            }
            Console.WriteLine("Connected to " + hostName + " as " + username);
        }

        public VMWareVirtualMachine Open(string fileName)
        {
            Console.WriteLine("Opened " + fileName);
            return new();
        }

        public void Dispose() => Console.WriteLine("Disconnected");
    }

    public class VMWareVirtualMachine
    {
        public VMWareSnapshotCollection Snapshots { get; } = new();
        public void PowerOn() => Console.WriteLine("Powered on");
        public void PowerOn(int timeoutInSeconds) => Console.WriteLine("Powered on within " + timeoutInSeconds + " s");
        public void PowerOff() => Console.WriteLine("Powered off");
        public void Login(string username, string password) => Console.WriteLine("Logged in as " + username);
    }

    public class VMWareSnapshotCollection
    {
        private readonly Dictionary<string, VMWareSnapshot> snapshots = new();

        public void CreateSnapshot(string name, string description)
        {
            snapshots[name] = new(name);
            Console.WriteLine("Snapshot " + name + " taken (" + description + ")");
        }

        public VMWareSnapshot GetNamedSnapshot(string name) => snapshots[name];
    }

    public class VMWareSnapshot(string name)
    {
        public void RevertToSnapshot() => Console.WriteLine("Reverted to " + name);
    }
}
