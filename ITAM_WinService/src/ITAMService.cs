using System;
using System.Configuration;
using System.ServiceProcess;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;

namespace ITAM_WinService
{
    /// <summary>
    /// The service ITAM that the window's Start Service button installs. It sends this machine's data
    /// and the run details to the web API when it starts and, for Real Time sync, every Schedule interval.
    /// </summary>
    public class ITAMService : ServiceBase
    {
        /// <summary>
        /// Hours between syncs for each Schedule value that the window saves (its Schedule enum):
        /// 1 OneHour, 2 ThreeHour, 3 SixHour, 4 TwelveHour, 5 OneDay, 6 OneWeek.
        /// </summary>
        static readonly int[] ScheduleHours = { 0, 1, 3, 6, 12, 24, 168 };
        static readonly string ConfigFile = AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml";
        Timer timer;

        public ITAMService()
        {
            ServiceName = "ITAM";
        }

        protected override void OnStart(string[] args)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigFile);
            // SyncType "1" is Real Time; "2", On Demand, syncs once a start.
            int period = Timeout.Infinite;
            if (Value(doc, "SyncType") == "1")
                period = ScheduleHours[Convert.ToInt32(Value(doc, "Schedule"))] * 3600000;
            timer = new Timer(Sync, null, 0, period);
        }

        protected override void OnStop()
        {
            timer.Dispose();
        }

        private void Sync(object state)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigFile);
                string RestAPI = ConfigurationManager.AppSettings["RestAPI"];
                string Client_System_Key = Value(doc, "SystemKey");
                string runTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                Request request = new Request();
                request.RequestAuthorization = Authorization(doc, "M03");
                request.RequestObject = new { Client_System_Key, Client_User_Id = Value(doc, "AllottedUser"), Machine_Name = Environment.MachineName, OS_Version = Environment.OSVersion.ToString(), User_Name = Environment.UserName };
                API_Manager.WriteLineInFile(API_Manager.put_System_Data(RestAPI + "/api_layer/client/m03", JsonConvert.SerializeObject(request)));
                request.RequestAuthorization = Authorization(doc, "M04");
                request.RequestObject = new { Client_System_Key, Last_Run_TimeStamp = Value(doc, "LastRunTimeStamp"), Run_TimeStamp = runTime };
                API_Manager.WriteLineInFile(API_Manager.put_Run_Details(RestAPI + "/api_layer/client/m04", JsonConvert.SerializeObject(request)));
                doc.SelectSingleNode("ITAM/LastRunTimeStamp/Value").InnerText = runTime;
                doc.Save(ConfigFile);
            }
            catch (Exception aException)
            {
                API_Manager.WriteLineInFile("Error In Sync : " + aException.Message);
            }
        }

        /// <summary>The RequestAuthorization that the window's M02 request sends, for another method.</summary>
        private static object Authorization(XmlDocument doc, string Method)
        {
            return new { Client_Number = Value(doc, "ClientNumber"), Token = API_Manager.EncryptStringAES(Value(doc, "Token")), Controller = "Client", Method };
        }

        private static string Value(XmlDocument doc, string node)
        {
            return doc.SelectSingleNode("ITAM/" + node + "/Value").InnerText.Trim();
        }
    }
}
