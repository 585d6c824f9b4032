// Stand-in for the door lock device: a process that answers TalveVel over the IrDA stand-in's TCP
// link until it is killed.
//   LockStandIn [--port 7000] [--audit-file events.txt] [--state-file lock.xml] [--lock-id N]
//               [--lock-function Entry|Residence|Privacy|LatchHoldback]
//               [--protocol fips|standard] [--model 5000|3000|2000|1500] [--firmware N.NN]
// --protocol standard answers as a Standard lock (StandardLock) of --model, whose functions are
// Entry|Storeroom|Residence|Privacy|LatchHoldback; --firmware is its version (2000: above 1.04).
// --protocol 5700 answers as an Enterprise 5700 (Lock5700), --protocol 950 as a 950
// (Lock950), whose serial line socat joins to this port; their names, 950 data and events come
// from the state file (and the 5700's events from the audit file too).
// A state file that exists is loaded first; --lock-id and --lock-function then override it.
using System;
using System.IO;
using System.Threading;

namespace LockStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 7000;
            string auditFile = null, stateFile = null, function = null;
            uint? lockId = null;
            string protocol = "fips", model = null, firmware = null;
            try
            {
                for (int i = 0; i < args.Length; i += 2)
                {
                    switch (args[i])
                    {
                        case "--port": port = int.Parse(args[i + 1]); break;
                        case "--audit-file": auditFile = args[i + 1]; break;
                        case "--state-file": stateFile = args[i + 1]; break;
                        case "--lock-id": lockId = uint.Parse(args[i + 1]); break;
                        case "--lock-function": function = args[i + 1]; break;
                        case "--protocol": protocol = args[i + 1]; break;
                        case "--model": model = args[i + 1]; break;
                        case "--firmware": firmware = args[i + 1]; break;
                        default: throw new FormatException();
                    }
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine("usage: LockStandIn [--port 7000] [--audit-file <path>] [--state-file <path>] [--lock-id N] [--lock-function <name>]"
                    + " [--protocol fips|standard|5700|950] [--model <model>] [--firmware N.NN]");
                return 2;
            }

            try
            {
                LockState state = (stateFile != null && File.Exists(stateFile)) ? LockState.Load(stateFile) : new LockState();
                state.StateFile = stateFile;
                if (lockId.HasValue)
                    state.LockId = lockId.Value;
                if (function != null)
                    state.LockFunction = function;
                if (model != null)
                    state.Model = model;
                if (firmware != null)
                    state.StandardFirmware = firmware;
                if (auditFile != null)
                    state.LoadAuditFile(auditFile);
                state.Save();

                LockServer server = new LockServer(protocol == "standard" ? (ILockProtocol)new StandardLock(state) : protocol == "5700" ? new Lock5700(state)
                    : protocol == "950" ? (ILockProtocol)new Lock950(state) : new FipsLock(state));
                server.Start(port);
                Console.WriteLine("Lock {0} ({1}, {2} audit events) listening on 127.0.0.1:{3}",
                    state.LockId, state.LockFunction, state.AuditTrail().Count, server.Port);
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("LockStandIn: " + ex.Message);
                return 1;
            }
        }
    }
}
