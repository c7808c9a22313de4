using System.ServiceProcess;

namespace StorageService
{
    /// <summary>
    /// Program.Main 이 Service Control Manager 에 넘기는 서비스. 시작과 정지를 SystemControl 에 맡깁니다.
    /// </summary>
    class StorageService : ServiceBase
    {
        private SystemControl m_SystemControl = new SystemControl();

        public StorageService()
        {
            ServiceName = SystemControl.m_strServiceName;
        }

        protected override void OnStart(string[] args)
        {
            m_SystemControl.StartService();
        }

        protected override void OnStop()
        {
            m_SystemControl.StopService();
        }
    }
}
