/*
 * Hands an ITAMService to the service control manager, which then calls its OnStart and OnStop.
 */
using System.ServiceProcess;

namespace ITAM_WinService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ITAMService());
        }
    }
}
