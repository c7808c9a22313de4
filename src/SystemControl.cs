/*
 * Starts and stops Windows services by name through ServiceController; those two static helpers
 * catch any exception and report it as false. GetLogOnUserInfo reads stored logon credentials from
 * an Access database whose file name comes from an INI value. The instance methods StartService
 * and StopService forward to the DllStrgService singleton and log failures rather than throwing
 * them.
 */
using System;
using System.Management;
using System.ServiceProcess;

using CommonUtil;
using CommonLib.Control;
using MSLib.MSInfo;

namespace StorageService
{
    /// <summary>
    /// SystemControl 의 요약 설명입니다.
    /// </summary>
    class SystemControl
    {
        /// <summary>
        /// Static and writable, so any value set before the installer runs becomes the registered
        /// service name.
        /// </summary>
        public static string m_strServiceName = "Recording Server Storage";

        /// <summary>
        /// How long StartWin32Service waits for a service to settle or to reach Running, as long as
        /// the Service Control Manager itself waits for a service to start.
        /// </summary>
        private static TimeSpan m_tsWaitTimeout = TimeSpan.FromSeconds(30);

        public SystemControl()
        {
        }

        ~SystemControl()
        {
        }

        /// <summary>
        /// 주어진 서비스의 상태를 조사하여 서비스 시작
        /// </summary>
        /// <param name="strServiceName">주어진 서비스명</param>
        /// <returns></returns>
        public static bool StartWin32Service(string strServiceName)
        {
            // Any exception is caught and turned into false, including an unknown service name,
            // denied access or a TimeoutException from a wait.
            try
            {
                using (ServiceController Svr = new ServiceController())
                {
                    Svr.ServiceName = strServiceName;

                    // Every status except Running leads to Running: a pending state is let to settle
                    // first, then a paused service is continued and a stopped one started. Running is
                    // left as it is.
                    switch (Svr.Status)
                    {
                        case ServiceControllerStatus.Stopped:
                        case ServiceControllerStatus.StartPending:
                        case ServiceControllerStatus.StopPending:
                        case ServiceControllerStatus.ContinuePending:
                        case ServiceControllerStatus.PausePending:
                        case ServiceControllerStatus.Paused:
                            // Example: a service in StopPending is first waited to Stopped, then
                            // started. If either wait runs past the timeout, control jumps to the
                            // catch and the method returns false.
                            if (Svr.Status == ServiceControllerStatus.StopPending)
                            {
                                Svr.WaitForStatus(ServiceControllerStatus.Stopped, m_tsWaitTimeout);
                            }
                            else if (Svr.Status == ServiceControllerStatus.PausePending)
                            {
                                Svr.WaitForStatus(ServiceControllerStatus.Paused, m_tsWaitTimeout);
                            }
                            // StartPending and ContinuePending match neither branch, so they go
                            // straight to the wait for Running.
                            if (Svr.Status == ServiceControllerStatus.Paused)
                            {
                                Svr.Continue();
                            }
                            else if (Svr.Status == ServiceControllerStatus.Stopped)
                            {
                                Svr.Start();
                            }
                            // A service that fails during start-up and falls back to Stopped never
                            // reports Running, so the wait ends with a TimeoutException and false.
                            Svr.WaitForStatus(ServiceControllerStatus.Running, m_tsWaitTimeout);
                            break;
                        // The only status left here is Running, which needs no action and counts
                        // as success.
                        default:
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine("Service Interactive Change Error : " + exc.Message);
                return false;
            }
            // True means the service reported Running, or was already running.
            return true;

        }

        /// <summary>
        /// 주어진 서비스의 상태를 조사하여 서비스 정지
        /// </summary>
        /// <param name="strServiceName">주어진 서비스명</param>
        /// <returns></returns>
        public static bool StopWin32Service(string strServiceName)
        {
            try
            {
                //  Service에 해당하는 Path를 생성 
                String strServiceObjectPath = String.Format("Win32_Service.Name='{0}'", strServiceName);
                ManagementPath pathServiceObject = new ManagementPath(strServiceObjectPath);
                if (pathServiceObject != null)
                {
                    using (ServiceController Svr = new ServiceController())
                    {
                        Svr.ServiceName = strServiceName;

                        // Every status except Stopped gets a Stop, including the pending ones. If
                        // the service cannot accept a stop in its current state, Stop throws and
                        // the method returns false.
                        switch (Svr.Status)
                        {
                            case ServiceControllerStatus.StartPending:
                            case ServiceControllerStatus.StopPending:
                            case ServiceControllerStatus.Running:
                            case ServiceControllerStatus.ContinuePending:
                            case ServiceControllerStatus.PausePending:
                            case ServiceControllerStatus.Paused:
                                Svr.Stop();
                                // This wait has no timeout, so the call blocks until the service
                                // reports Stopped.
                                Svr.WaitForStatus(ServiceControllerStatus.Stopped);
                                break;
                            // An already stopped service is left alone and counts as success.
                            case ServiceControllerStatus.Stopped:
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine("Service Interactive Change Error : " + exc.Message);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Get LogONUser Info
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public static bool GetLogOnUserInfo(ref string strUserName, ref string strPassword)
        {
            // The database file sits in the system folder under MSInfoManager.Path and is named
            // after the DBVersion INI value. The user name and password are filled in through the
            // ref arguments.
            OLEDBAdapter dbAdapter = null;
            dbAdapter = new OLEDBAdapter();

            String DBPath = "";
            String PathRecvSvr = "";
            String strDBVersion = "";
            PathRecvSvr = MSInfoManager.Path;
            strDBVersion = MSInfoManager.IniReadValue(MSInfoManager.CommonSession, "DBVersion");
            // Example: with Path "C:\RS\" and DBVersion "V2", the file is "C:\RS\system\V2.mdb".
            // Path must already end with a separator because none is added here.
            DBPath = PathRecvSvr + "system\\" + strDBVersion + ".mdb";

            // This method has no catch, so INI or database failures reach the caller instead of
            // becoming false.
            dbAdapter.CreateDBWithFullPath(DBPath);
            dbAdapter.SelectWindowsLogonInfo(ref strUserName, ref strPassword);

            // Success depends only on a non-empty user name; the password is not checked.
            if (strUserName.Length <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Failures are logged rather than thrown, so the caller cannot tell from this method
        /// whether the storage service started.
        /// </summary>
        public void StartService()
        {
            try
            {
                DllStrgService.StorageService.GetInstance().StartService();
                // Logged only when StartService returned without throwing.
                NVRUtil.OutputDebugString(3, this, "[Start Recording Server Storage Service]");
            }
            catch (Exception exc)
            {
                NVRUtil.OutputDebugString(2, this, "[Fail to start Recording Server Storage Service]\n # " + exc.Message);
            }
        }

        /// <summary>
        /// As with StartService, a failed stop is logged and swallowed, so the caller always gets
        /// control back.
        /// </summary>
        public void StopService()
        {
            try
            {
                DllStrgService.StorageService.GetInstance().StopService();
                NVRUtil.OutputDebugString(3, this, "[Stop Recording Server Storage Service]");
            }
            catch (Exception exc)
            {
                NVRUtil.OutputDebugString(2, this, "[Fail to stop Recording Server Storage Service]\n # " + exc.Message);
            }
        }
    }
}
