/*
 * Registers the storage service with Windows at install time. The RunInstaller attribute lets the
 * install tools find this class and run both child installers it adds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace StorageService
{
    /// <summary>
    /// StorageServiceInstaller 의 요약 설명입니다.
    /// </summary>
    [RunInstaller(true)]
    public class StorageServiceInstaller : Installer
    {

        public StorageServiceInstaller()
        {
            ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
            ServiceInstaller serviceInstaller = new ServiceInstaller();

            // LocalSystem needs no credentials, so the username and password are left null.
            processInstaller.Account = ServiceAccount.LocalSystem;
            processInstaller.Password = null;
            processInstaller.Username = null;
            serviceInstaller.Description = "Storage service of Recording Server software";
            serviceInstaller.DisplayName = "Recording Server Storage Service";
            // The service is registered under SystemControl.m_strServiceName, so changing that
            // field changes the installed name.
            serviceInstaller.ServiceName = SystemControl.m_strServiceName;
            // Manual: Windows does not start the service at boot.
            serviceInstaller.StartType = ServiceStartMode.Manual;

            Installers.AddRange(new Installer[] {
                serviceInstaller,
                processInstaller
            });

        }        
    }
}
