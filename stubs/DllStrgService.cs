// Stand-in for the recording storage engine (DllStrgService), a library of its own that can't be had:
// one instance whose start and stop do no storage work and only say through Trace that they ran.
using System.Diagnostics;

namespace DllStrgService
{
    public class StorageService
    {
        private static StorageService m_Instance = new StorageService();

        public static StorageService GetInstance()
        {
            return m_Instance;
        }

        public void StartService()
        {
            Trace.WriteLine("Storage engine stand-in: StartService");
        }

        public void StopService()
        {
            Trace.WriteLine("Storage engine stand-in: StopService");
        }
    }
}
