/*
 * Hands a single StorageService instance to ServiceBase.Run, which blocks while Windows drives the
 * service through its lifetime.
 */
using System.ServiceProcess;

namespace StorageService
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new StorageService()
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
