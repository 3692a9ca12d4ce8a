using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ITAM.Tests
{
    [Collection("ITAM")]
    public class FormTests
    {
        public FormTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test. It undoes
            // whatever ITAM.xml and the working folder were left as by the test before.
            Window.Reset();
        }

        [Fact]
        public void Open_ShowsWhatITAMxmlHolds()
        {
            // Every setting is written before the window opens, so what the controls show can only
            // have come from reading ITAM.xml at startup.
            XmlDocument doc = Window.Config();
            doc.SelectSingleNode("ITAM/SystemKey/Value").InnerText = "KEY-1";
            doc.SelectSingleNode("ITAM/ClientNumber/Value").InnerText = "1001";
            doc.SelectSingleNode("ITAM/Token/Value").InnerText = "Token-1001";
            doc.SelectSingleNode("ITAM/Schedule/Value").InnerText = "3";
            doc.SelectSingleNode("ITAM/UserList").InnerXml = "<User><Client_User_Id>11</Client_User_Id><Client_User_Name>Asha Rao</Client_User_Name></User><User><Client_User_Id>12</Client_User_Id><Client_User_Name>Ben Ortiz</Client_User_Name></User>";
            doc.SelectSingleNode("ITAM/AllottedUser/Value").InnerText = "12";
            doc.SelectSingleNode("ITAM/SyncType/Value").InnerText = "2";
            doc.SelectSingleNode("ITAM/IsService/Value").InnerText = "1";
            // A bare file name works here because Reset made the test folder the working folder.
            doc.Save("ITAM.xml");

            Window.Run(form =>
            {
                Assert.Equal("KEY-1", Window.Control<TextBox>(form, "textLKey").Text);
                Assert.Equal("1001", Window.Control<TextBox>(form, "txtClientNumber").Text);
                Assert.Equal("Token-1001", Window.Control<TextBox>(form, "txtToken").Text);
                // Schedule 3 is expected back as the combo box's SelectedValue, not as its shown
                // text.
                Assert.Equal("3", Window.Control<ComboBox>(form, "comboBox1").SelectedValue);
                // AllottedUser holds the id 12, and the box must show the name that UserList pairs
                // with that id.
                Assert.Equal("Ben Ortiz", Window.Control<ComboBox>(form, "comboBox2").Text);
                Assert.True(Window.Control<RadioButton>(form, "radioButton2").Checked);
                // With IsService set to 1 the Start Service button is expected to be hidden.
                Assert.False(Window.Control<Button>(form, "button1").Visible);
            });
        }

        [Fact]
        public void Open_WithoutITAMxml_SaysConfigurationNotFound()
        {
            // This removes the file from the test folder, which is still the working folder after
            // Reset.
            File.Delete("ITAM.xml");

            // No steps are needed: the caption comes from a message box shown while the window
            // opens.
            Assert.Contains("Configuration not found!", Window.Run(form => { }));
        }

        [Fact]
        public void FromAnotherFolder_OpensValidatesAndInstallsWithITAMxmlBesideTheExe()
        {
            // After this a relative path would point into the temp folder, so everything checked
            // below proves the window uses the folder of its exe instead.
            Environment.CurrentDirectory = Path.GetTempPath();
            File.Delete(Path.Combine(StandIn.Folder, "Install.bat"));

            Window.Run(form =>
            {
                Window.Validate(form, "1001", "Token-1001");
                Window.Control<Button>(form, "button1").PerformClick();
            });
            // A second, separate window must read back the client number that the first one saved.
            Window.Run(form => Assert.Equal("1001", Window.Control<TextBox>(form, "txtClientNumber").Text));

            Assert.Equal("1001", Window.Value("ClientNumber"));
            Assert.True(File.Exists(Path.Combine(StandIn.Folder, "Install.bat")));
        }

        [Fact]
        public void Validate_ValidPair_StoresKeyAndUsers()
        {
            // The key is read on the window's thread and checked after Run returns, which is safe
            // because Run joins that thread first.
            string key = null;
            var captions = Window.Run(form =>
            {
                Window.Validate(form, "1001", "Token-1001");
                key = Window.Control<TextBox>(form, "textLKey").Text;
                Assert.Equal(3, Window.Control<ComboBox>(form, "comboBox2").Items.Count);
            });

            Assert.Contains("Validation successfull", captions);
            Assert.NotEqual("", key);
            Assert.Equal(key, Window.Value("SystemKey"));
            Assert.Equal("1001", Window.Value("ClientNumber"));
            Assert.Equal("Token-1001", Window.Value("Token"));
            // The XPath picks the User element whose Client_User_Id is 11, which proves the users
            // from the answer were written into UserList.
            Assert.Equal("Asha Rao", Window.Config().SelectSingleNode("ITAM/UserList/User[Client_User_Id='11']/Client_User_Name").InnerText);
        }

        [Theory]
        [InlineData("1001", "Token-9999", "Wrong Token entered!")]
        [InlineData("9999", "Token-1001", "Wrong Client Number entered!")]
        [InlineData("1002", "Token-1002", "Please Contact talraVex Admin")]
        public void Validate_Refused_LeavesITAMxmlAsItWas(string clientNumber, string token, string caption)
        {
            Assert.Contains(caption, Window.Run(form => Window.Validate(form, clientNumber, token)));
            // A refused pair must leave the shipped empty values untouched.
            Assert.Equal("", Window.Value("SystemKey"));
            Assert.Equal("", Window.Value("ClientNumber"));
        }

        [Fact]
        public void Validate_BlankToken_IsRefused()
        {
            var captions = Window.Run(form =>
            {
                // An empty token is sent as is, and no system key may appear in the window for it.
                Window.Validate(form, "1001", "");
                Assert.Equal("", Window.Control<TextBox>(form, "textLKey").Text);
            });

            Assert.DoesNotContain("Validation successfull", captions);
            Assert.Equal("", Window.Value("SystemKey"));
        }

        [Fact]
        public void Save_AfterValidating_StoresChoices()
        {
            var captions = Window.Run(form =>
            {
                Window.Validate(form, "1001", "Token-1001");
                // The user box's values are user ids, so 12 selects a user by id.
                Window.Control<ComboBox>(form, "comboBox2").SelectedValue = "12";
                // Schedule 5 is OneDay, which the service turns into a 24-hour sync interval.
                Window.Control<ComboBox>(form, "comboBox1").SelectedValue = "5";
                // The second radio button is On Demand, which is saved as SyncType 2.
                Window.Control<RadioButton>(form, "radioButton2").Checked = true;
                Window.Control<Button>(form, "btnSave").PerformClick();
            });

            Assert.Contains("Configuration Saved!", captions);
            Assert.Equal("2", Window.Value("SyncType"));
            Assert.Equal("5", Window.Value("Schedule"));
            Assert.Equal("12", Window.Value("AllottedUser"));
            // The "/" in this format stands for the culture's date separator, so parsing with the
            // current culture matches the saved text, which the test expects to be formatted the
            // same way.
            DateTime lastRun = DateTime.ParseExact(Window.Value("LastRunTimeStamp"), "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            // The saved last run must lie one month before the save, give or take a minute. A save
            // at 10:00:30 must read as the same day of the month before, between 09:59:30 and
            // 10:00:30.
            Assert.InRange(lastRun, DateTime.Now.AddMonths(-1).AddMinutes(-1), DateTime.Now.AddMonths(-1));
        }

        [Fact]
        public void Save_BeforeValidating_SaysClientIsNotValidUser()
        {
            // A Save with nothing validated yet is expected to be refused with this caption.
            Assert.Contains("Client is not Valid User!", Window.Run(form => Window.Control<Button>(form, "btnSave").PerformClick()));
        }

        [Fact]
        public void Save_WithNoUserChosen_SaysFieldsNotSelected()
        {
            var captions = Window.Run(form =>
            {
                Window.Validate(form, "1001", "Token-1001");
                Window.Control<Button>(form, "btnSave").PerformClick();
            });

            // Validating alone fills the user list but chooses no user, so Save must refuse and
            // leave AllottedUser empty.
            Assert.Contains("Fields not Selected!", captions);
            Assert.Equal("", Window.Value("AllottedUser"));
        }

        [Fact]
        public void StartService_AfterValidating_WritesInstallBat()
        {
            // The file is deleted first, so finding it afterward proves the click wrote it into
            // the working folder.
            File.Delete("Install.bat");

            Window.Run(form =>
            {
                Window.Validate(form, "1001", "Token-1001");
                Window.Control<Button>(form, "button1").PerformClick();
            });

            string[] lines = File.ReadAllLines("Install.bat");
            // The service is expected to be created under the name ITAM, pointing at
            // ITAM_WinService.exe, with a delayed automatic start.
            Assert.Contains(lines, l => l.StartsWith("sc create ITAM binPath= \"") && l.EndsWith("\\ITAM_WinService.exe\" start= delayed-auto"));
            // This checks the whole line, so the name in it must match the ServiceName that
            // ITAMService sets.
            Assert.Contains("sc start ITAM", lines);
        }

        [Fact]
        public void StartService_WithoutSystemKey_SaysConfigurationInfoIsMissing()
        {
            File.Delete("Install.bat");

            var captions = Window.Run(form => Window.Control<Button>(form, "button1").PerformClick());

            // The message box's text is "Configuration Info is missing!"; this is its caption.
            Assert.Contains("Please Validate Client_Number and Token, then save configuration properly!", captions);
            // The missing key must stop the click before any batch file is written.
            Assert.False(File.Exists("Install.bat"));
        }

        [Fact]
        public void Minimize_HidesWindowToTrayIcon()
        {
            Window.Run(form =>
            {
                form.WindowState = FormWindowState.Minimized;
                // The window hides in handlers that run only when its messages are pumped, and
                // this code runs on the window's own thread. So it pumps them itself, up to 50
                // times 20 ms, about one second.
                for (int i = 0; i < 50 && form.Visible; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.False(form.Visible);
                // The tray icon is a component rather than a control in Controls, so it is read
                // from its private field.
                Assert.True(Window.Field<NotifyIcon>(form, "notifyIcon1").Visible);
            });
        }
    }
}
