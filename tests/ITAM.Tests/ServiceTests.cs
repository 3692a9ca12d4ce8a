using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ITAM_WinService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ITAM.Tests
{
    [Collection("ITAM")]
    public class ServiceTests
    {
        public ServiceTests()
        {
            Window.Reset();
        }

        /// <summary>Validates client 1001 and saves user 11 in the window, as a user does before starting the service.</summary>
        static string Configure()
        {
            Window.Run(form =>
            {
                Window.Validate(form, "1001", "Token-1001");
                Window.Control<ComboBox>(form, "comboBox2").SelectedValue = "11";
                Window.Control<Button>(form, "btnSave").PerformClick();
            });
            return Window.Value("SystemKey");
        }

        static string ApiLog()
        {
            string folder = Path.Combine(StandIn.Folder, "Log");
            if (!Directory.Exists(folder))
                return "";
            // Sorting by name fixes the order in which the files are joined, so RunService can cut
            // away the text that was there before the run by its length.
            return string.Concat(Directory.GetFiles(folder, "ITAM-API-*.Log").OrderBy(f => f).Select(f =>
            {
                // FileShare.ReadWrite lets a log file be read even while it is still open for
                // writing.
                using (StreamReader reader = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd();
            }));
        }

        static string SavedLastRun()
        {
            try
            {
                return Window.Value("LastRunTimeStamp");
            }
            catch (XmlException)
            {
                // Returning null makes RunService treat the timestamp as not yet changed and keep
                // waiting.
                return null; // the service is writing ITAM.xml
            }
        }

        /// <summary>
        /// Starts the service as mono-service does, waits for its first sync to save ITAM.xml, stops it
        /// and returns what the sync logged.
        /// </summary>
        static string RunService()
        {
            string lastRun = Window.Value("LastRunTimeStamp");
            int logged = ApiLog().Length;
            ITAMService service = new ITAMService();
            // OnStart is protected, hence reflection. Its timer's due time of 0 runs the first
            // sync at once on a pool thread, so this call returns before the sync is done.
            typeof(ITAMService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
            // The wait ends once a readable ITAM.xml holds a new LastRunTimeStamp, or after 200
            // times 100 ms, 20 seconds. A null from SavedLastRun counts as the old value.
            for (int i = 0; i < 200 && (SavedLastRun() ?? lastRun) == lastRun; i++)
                Thread.Sleep(100);
            typeof(ITAMService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
            // Text before the starting length was logged by earlier tests and is cut away.
            return ApiLog().Substring(logged);
        }

        static JObject Recorded(string key)
        {
            // Single fails unless exactly one system, across all clients, has this key.
            return StandIn.Data()["Clients"].SelectMany(c => c["Systems"]).Cast<JObject>().Single(s => (string)s["Client_System_Key"] == key);
        }

        [Fact]
        public void Sync_RecordsSystemDataAndRunDetails()
        {
            string key = Configure();
            // Read before the run, this is the value Save wrote, and the sync must send it as the
            // last run.
            string lastRun = Window.Value("LastRunTimeStamp");

            string log = RunService();

            JObject system = Recorded(key);
            Assert.Equal(Environment.MachineName, (string)system["System_Data"]["Machine_Name"]);
            Assert.Equal("11", (string)system["System_Data"]["Client_User_Id"]);
            JToken run = system["Run_Details"].Single();
            Assert.Equal(lastRun, (string)run["Last_Run_TimeStamp"]);
            // The run time sent must equal the value the sync then saved in ITAM.xml.
            Assert.Equal(Window.Value("LastRunTimeStamp"), (string)run["Run_TimeStamp"]);
            Assert.NotEqual(lastRun, Window.Value("LastRunTimeStamp"));
            Assert.Contains("Data is synced to servcer", log);
            Assert.Contains("Run Information is updated to servcer", log);
            Assert.Contains("Server Response", log);
            // Each call logs its own lines only, not those of the calls before it.
            Assert.Equal(log.IndexOf("Put_System_Data()"), log.LastIndexOf("Put_System_Data()"));
        }

        [Fact]
        public void Sync_WithWrongToken_LogsServerMessageAndRecordsNothing()
        {
            string key = Configure();
            XmlDocument doc = Window.Config();
            doc.SelectSingleNode("ITAM/Token/Value").InnerText = "Token-9999";
            doc.Save("ITAM.xml");

            string log = RunService();

            Assert.Contains("Detailed error Message : Client Number, Token or Client System Key is not valid", log);
            Assert.DoesNotContain("Server Response", log);
            Assert.Null(Recorded(key)["System_Data"]);
            Assert.Null(Recorded(key)["Run_Details"]);
        }
    }
}
