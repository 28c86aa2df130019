using Vestris.VMWareLib;
using System.Security;


namespace VmWareClient
{
    class VmWareClient
    {
        // VMWARE_SERVER, when set, is the server each job connects to in place of the address in the code.
        static readonly string vmWareServer = System.Environment.GetEnvironmentVariable("VMWARE_SERVER");

        static void Main(string[] args)
        {
            VmWareClient client = new VmWareClient();
            // The first argument picks the job: start, snapshot, or else CreateDir.
            string job = args.Length > 0 ? args[0] : "";
            if (job == "start")
            {
                client.Start();
            }
            else if (job == "snapshot")
            {
                client.Snapshot();
            }
            else
            {
                client.CreateDir();
            }
        }

        public void Start()
        {
            VMWareVirtualHost vmWareHost = new VMWareVirtualHost();
            using VMWareVirtualHost host = vmWareHost;
            vmWareHost.ConnectToVMWareVIServer(vmWareServer ?? "203.0.113.38", "testuser", "<PASSWORD>");
            VMWareVirtualMachine guest = vmWareHost.Open(@"[Storage1-vmhost01] vmguest01_1/vmguest01.vmx");
            guest.PowerOn();
            guest.PowerOff();
        }

        private void Snapshot()
        {
            VMWareVirtualHost vmWareHost = new VMWareVirtualHost();
            using VMWareVirtualHost host = vmWareHost;
            vmWareHost.ConnectToVMWareVIServer(vmWareServer ?? "192.168.1.39", "root", "<PASSWORD>");
            VMWareVirtualMachine myVM = vmWareHost.Open("[datastore1] Vista_EN.vmx");
            myVM.PowerOn();
            // Guest login follows PowerOn because it needs a running guest.
            myVM.Login("Tester", "<PASSWORD>");
            string snapshotName = @"base";
            myVM.Snapshots.CreateSnapshot(snapshotName, "Clean");
            // The lookup name must match the snapshot name passed through snapshotName above;
            // renaming one without the other breaks this lookup.
            VMWareSnapshot snapshotBase = myVM.Snapshots.GetNamedSnapshot("base");

            snapshotBase.RevertToSnapshot();
            myVM.PowerOff();
        }

        private void CreateDir()
        {
            // The using block disposes the host even if powering on or off throws.
            using (VMWareVirtualHost vmWareHost = new VMWareVirtualHost())
            {
                vmWareHost.ConnectToVMWareVIServer(vmWareServer ?? "203.0.113.38", "testuser", "<PASSWORD>");
                VMWareVirtualMachine myVM = vmWareHost.Open(@"[Storage1-vmhost01] vmguest01_1/vmguest01.vmx");
                myVM.PowerOn(300);

                myVM.PowerOff();
            }
        }
        
    }
}
