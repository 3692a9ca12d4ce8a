/*
 * Loads the settings file ITAM.xml from the exe folder into the form, lets the user check a client
 * number and token against a REST endpoint, saves sync and schedule choices, and installs a
 * Windows service. Each handler rereads ITAM.xml instead of keeping it in memory, so the file is
 * the only state the handlers share; Load fills controls from it, Validate writes the system key,
 * credentials and user list, Save writes sync type, schedule and allotted user, and Start Service
 * sets IsService. Save refuses until a SystemKey is stored and a user is chosen, which in practice
 * means Validate runs first. Errors in some handlers go to a per-run log file.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ITAM_WinService;

namespace ITAM_1._0
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the encrypted token from the last Validate click; it is placed twice in the
        /// request body, once under RequestAuthorization and once under RequestObject.
        /// </summary>
        string encryptedToken = "";
        /// <summary>
        /// Text of the checked sync radio button, set only by radioButton1_CheckedChanged. Save
        /// maps "Real Time" to "1" and "On Demand" to "2"; any other value, including null, leaves
        /// SyncType empty.
        /// </summary>
        string rbValue = null;
        /// <summary>
        /// Opened lazily by WriteLineInFile on its first call and then kept open for the life of
        /// the form, so all log lines go through one writer.
        /// </summary>
        System.IO.StreamWriter sLogwriter = null;
        /// <summary>
        /// Fixed when the form is constructed, so every line logged by this form instance lands in
        /// the same file, named ITAM-EXE- followed by this timestamp.
        /// </summary>
        string strDateTime = DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss");

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends one line prefixed with the current time. The first call creates the Log folder
        /// if it is missing and opens the file with AutoFlush, so each line is on disk as soon as
        /// it is written; later calls reuse sLogwriter.
        /// </summary>
        private void WriteLineInFile(string str)
        {
            if (sLogwriter != null)
                sLogwriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : " + str);
            else
            {
                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Log"))
                {
                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Log");
                    sLogwriter = System.IO.File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "\\Log\\ITAM-EXE-" + strDateTime + ".Log");
                    sLogwriter.AutoFlush = true;
                    sLogwriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : " + str);
                }
                else
                {
                    // Same path and setup as the branch above; the only difference is that the
                    // folder already exists here.
                    sLogwriter = System.IO.File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "\\Log\\ITAM-EXE-" + strDateTime + ".Log");
                    sLogwriter.AutoFlush = true;
                    sLogwriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : " + str);
                }
            }
        }

        /// <summary>
        /// Its numbers 1 to 6 are the values stored in the schedule combo box and in
        /// ITAM/Schedule/Value; the names are what the user sees.
        /// </summary>
        public enum Schedule
        {
            OneHour = 1, ThreeHour = 2, SixHour = 3, TwelveHour = 4, OneDay = 5, OneWeek = 6
        }

        /// <summary>
        /// Sets defaults first (schedule 1, Real Time), then overwrites them with whatever ITAM.xml
        /// holds. If the file is missing, only a message is shown and the defaults stay.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Dictionary<string, string> aComboBoxData = new Dictionary<string, string>();
            XmlDocument doc = new XmlDocument();
            XmlNodeList xmlnode;
            int i = 0;
            notifyIcon1.BalloonTipTitle = "ITAM";
            notifyIcon1.BalloonTipText = "ITAM";
            notifyIcon1.Text = "ITAM";
            textLKey.Text = "";
            txtClientNumber.Focus();
            // Builds name-to-number pairs, for example OneHour to "1" and OneWeek to "6", in enum
            // order.
            foreach (int aVal in Enum.GetValues(typeof(Schedule)))
            {
                aComboBoxData.Add(Enum.GetName(typeof(Schedule), aVal), aVal.ToString());
            }
            comboBox1.DisplayMember = "Key";
            comboBox1.ValueMember = "Value";
            // Binding a BindingSource over the dictionary makes each item a KeyValuePair, so
            // DisplayMember "Key" shows the enum name and ValueMember "Value" yields its number
            // string.
            comboBox1.DataSource = new BindingSource(aComboBoxData, null);
            comboBox1.SelectedValue = "1";
            // Checking radioButton1 raises its CheckedChanged, which sets rbValue to "Real Time".
            // Save therefore has a sync type even if the user never touches the radio buttons.
            radioButton1.Checked = true;
            radioButton2.Checked = false;
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml"))//means file exists already.
            {
                try
                {
                    FileStream xmlfileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Open, FileAccess.Read);
                    doc.Load(xmlfileStream);
                    xmlnode = doc.GetElementsByTagName("ITAM");
                    // The stream is closed right after loading so the file is not held open when
                    // other handlers later recreate it.
                    xmlfileStream.Close();
                    xmlfileStream.Dispose();
                    // The loop runs once for each ITAM element, but every path below starts from
                    // the document root, so each pass reads the same nodes.
                    for (i = 0; i <= xmlnode.Count - 1; i++)
                    {
                        textLKey.Text = doc.SelectSingleNode("ITAM/SystemKey/Value").InnerText;
                        txtClientNumber.Text = doc.SelectSingleNode("ITAM/ClientNumber/Value").InnerText;
                        txtToken.Text = doc.SelectSingleNode("ITAM/Token/Value").InnerText;
                        // Restores the saved enum number, for example "5" selects OneDay.
                        comboBox1.SelectedValue = doc.SelectSingleNode("ITAM/Schedule/Value").InnerText.Trim();
                        //combobox2
                        if (doc.SelectSingleNode("ITAM/UserList").InnerText != "")
                        {
                            XmlNode UserNodeList = doc.SelectSingleNode("ITAM/UserList");
                            DataTable aDt = new DataTable();
                            aDt.Columns.Add("Client_User_Id");
                            aDt.Columns.Add("CLient_User_Name");
                            // Placeholder row with id "0"; Save treats "0" as no user selected.
                            aDt.Rows.Add("0", "--Select--");
                            foreach (XmlNode xn in UserNodeList)
                            {
                                aDt.Rows.Add(xn.ChildNodes[0].InnerText, xn.ChildNodes[1].InnerText);

                            }
                            comboBox2.DataSource = aDt;
                            comboBox2.DisplayMember = "Client_User_Name";
                            comboBox2.ValueMember = "Client_User_Id";
                            // Selects the saved allotted user id within the list just bound.
                            comboBox2.SelectedValue = doc.SelectSingleNode("ITAM/AllottedUser/Value").InnerText.Trim();
                        }
                        // "1" checks Real Time and "2" checks On Demand; any other value keeps the
                        // default set above.
                        if (doc.SelectSingleNode("ITAM/SyncType/Value").InnerText.Trim() == "1")
                        {
                            radioButton1.Checked = true;
                        }
                        else if (doc.SelectSingleNode("ITAM/SyncType/Value").InnerText.Trim() == "2")
                        {
                            radioButton2.Checked = true;
                        }
                    }
                    // Read once, outside the loop. If this node or any earlier one is absent,
                    // SelectSingleNode returns null, the InnerText access throws, and the catch
                    // only logs it; controls filled before that point keep their values.
                    if (doc.SelectSingleNode("ITAM/IsService/Value").InnerText == "1")
                    {
                        button1.Visible = false;
                    }
                    else
                    {
                        button1.Visible = true;
                    }
                }
                catch (Exception aException)
                {
                    WriteLineInFile("Error In Form Load : " + aException.Message);
                }
            }
            else
            {
                MessageBox.Show("The Configuration file doesn't exists, Kindly uninstall and reinstall the application.", "Configuration not found!");
            }
        }

        #region Minimize to Tray
        /// <summary>
        /// Restores the form from the tray and hides the tray icon again.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            notifyIcon1.Visible = false;
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Minimizing hides the form from the taskbar and shows the tray icon with a balloon tip
        /// for 1000 ms; returning to Normal hides the icon.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                notifyIcon1.Visible = true;
                notifyIcon1.ShowBalloonTip(1000);
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                notifyIcon1.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// A blank or whitespace-only client number cancels validation, keeps focus in the box and
        /// shows an error; a value clears the error. Save triggers this through ValidateChildren.
        /// </summary>
        private void txtClientNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClientNumber.Text))
            {
                e.Cancel = true;
                txtClientNumber.Focus();
                errorProvider1.SetError(txtClientNumber, "Client Number should not be left blank!");
            }
            else
            {
                e.Cancel = false;
                errorProvider1.SetError(txtClientNumber, "");
            }
        }

        /// <summary>
        /// Same rule as the client number check, using its own ErrorProvider for the token box.
        /// </summary>
        private void txtToken_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtToken.Text))
            {
                e.Cancel = true;
                txtToken.Focus();
                errorProvider2.SetError(txtToken, "Token should not be left blank!");
            }
            else
            {
                e.Cancel = false;
                errorProvider2.SetError(txtToken, "");
            }
        }

        /// <summary>
        /// Only radioButton1 is wired to this handler. Checking On Demand unchecks radioButton1,
        /// which raises this event, so scanning the whole group still picks up On Demand's text.
        /// </summary>
        public void radioButton1_CheckedChanged(Object sender, EventArgs e)
        {
            foreach (Control c in groupBox1.Controls)
            {
                if (c is RadioButton)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb.Checked == true)
                    {
                        this.rbValue = rb.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the stored system key plus the typed client number and encrypted token to the m02
        /// endpoint. On a "2" flag with a non-empty user list it writes the key, credentials and
        /// users into ITAM.xml and fills the user combo box.
        /// </summary>
        private void btn_Validate_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml"))//means file exists already.
            {
                FileStream xmlfileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Open, FileAccess.Read);
                doc.Load(xmlfileStream);
                xmlfileStream.Close(); xmlfileStream.Dispose();
                string Client_System_Key = doc.SelectSingleNode("ITAM/SystemKey/Value").InnerText.Trim();
                string Client_Number = txtClientNumber.Text;
                string Token = txtToken.Text;
                // Only empty strings are rejected here; whitespace-only text passes this check.
                if (Client_Number != "" && Token != "")
                {
                    encryptedToken = API_Manager.EncryptStringAES(Token);
                    WriteLineInFile("Got Encripted token");
                    // Both RequestAuthorization and RequestObject carry the client number and
                    // encrypted token; Controller "Client" and Method "M02" name the server
                    // action.
                    StringBuilder requestString = new StringBuilder("{\"RequestStatus\":1, \"RequestMessage\":\"Success\",\"RequestAuthorization\":{\"Client_Number\":\"" + Client_Number + "\",\"Token\":\"" + encryptedToken + "\",\"Controller\":\"Client\",\"Method\":\"M02\"},\"RequestObject\":{\"Client_System_Key\":\"" + Client_System_Key + "\",\"Client_Number\":\"" + Client_Number + "\",\"Token\":\"" + encryptedToken + "\"}}");
                    try
                    {
                        // The base URL comes from the RestAPI app setting with
                        // "/api_layer/client/m02" appended; the reply is parsed as a JObject.
                        JObject json = API_Manager.get_Sync_Request(ConfigurationManager.AppSettings["RestAPI"].ToString() + "/api_layer/client/m02", requestString.ToString());
                        // Any ResponseStatus other than 1 falls through to the generic server
                        // message.
                        int ResStatus = Convert.ToInt32(json["ResponseStatus"].ToString());
                        if (ResStatus == 1)
                        {
                            string Validation_Flag = json["ResponseObject"]["Table"][0]["Validation_Flag"].ToString();
                            // The returned system key is shown before Validation_Flag is checked,
                            // so it appears even when the flag reports a wrong number or token.
                            textLKey.Text = json["ResponseObject"]["Table"][0]["Client_System_Key"].ToString();
                            // "2" means both values were accepted, "0" a wrong client number, "1"
                            // a wrong token; anything else gets a generic message.
                            if (Validation_Flag == "2")
                            {
                                string UserList = json["ResponseObject"]["Table1"].ToString();
                                // "[]" is how an empty Table1 array serializes, meaning the server
                                // has no users for this client.
                                if (UserList != "[]")
                                {
                                    // Wrapping the array as {"User":[...]} under a root named User
                                    // yields one User element per array item, with children in the
                                    // JSON property order; InnerXml of the root gives just those
                                    // elements. That order is why the list readers take child 0 as
                                    // id and child 1 as name.
                                    String documentXML = JsonConvert.DeserializeXmlNode("{\"User\":" + UserList + "}", "User").ChildNodes[0].InnerXml;
                                    // While deserializing, need to assign the Xpath as it is in the Xml file
                                    FileStream WriteFileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                                    doc.SelectSingleNode("ITAM/UserList").InnerXml = documentXML;
                                    doc.SelectSingleNode("ITAM/SystemKey/Value").InnerXml = json["ResponseObject"]["Table"][0]["Client_System_Key"].ToString();
                                    doc.SelectSingleNode("ITAM/ClientNumber/Value").InnerText = txtClientNumber.Text;
                                    doc.SelectSingleNode("ITAM/Token/Value").InnerText = txtToken.Text;
                                    doc.Save(WriteFileStream);
                                    WriteFileStream.Close(); WriteFileStream.Dispose();

                                    // Rebuilds the combo box from the nodes just written, the same
                                    // way Form1_Load does.
                                    XmlNode UserNodeList = doc.SelectSingleNode("ITAM/UserList");
                                    DataTable aDt = new DataTable();
                                    aDt.Columns.Add("Client_User_Id");
                                    aDt.Columns.Add("CLient_User_Name");
                                    aDt.Rows.Add("0", "--Select--");
                                    foreach (XmlNode xn in UserNodeList)
                                    {
                                        aDt.Rows.Add(xn.ChildNodes[0].InnerText, xn.ChildNodes[1].InnerText);

                                    }
                                    comboBox2.DataSource = aDt;
                                    comboBox2.DisplayMember = "Client_User_Name";
                                    comboBox2.ValueMember = "Client_User_Id";
                                    // Success is reported only on this path. A "2" flag with no
                                    // users changes the displayed key but writes nothing to the
                                    // file.
                                    MessageBox.Show("Client Number and Token are Validated Successfull", "Validation successfull");
                                }
                                else
                                {
                                    MessageBox.Show("User Not found for the client", "Please Contact talraVex Admin");

                                }
                            }
                            else if (Validation_Flag == "0")
                            {
                                MessageBox.Show("Client Number is wrong, Please Enter correct Client Number and try again", "Wrong Client Number entered!");
                            }
                            else if (Validation_Flag == "1")
                            {
                                MessageBox.Show("Token is wrong, Please Enter correct Token and try again", "Wrong Token entered!");
                            }
                            else
                            {
                                MessageBox.Show("ClientNumber or Token not valid", "Please Contact talraVex Admin");
                            }

                        }
                        else
                        {
                            MessageBox.Show("Couldn't get response from server. Please check your internet and enter correct Client Number and Token.");
                        }
                    }
                    catch (Exception aException)
                    {
                        WriteLineInFile("Error in Get_Client_Data:" + aException.Message);
                        MessageBox.Show("Couldn't get response from server. Please check your internet and enter correct Client Number and Token.");
                    }
                }
                else if (Client_Number == "" || Token == "")
                {
                    MessageBox.Show("Please enter valid details and click Validate!", "Client Number & Token is required!");
                }
            }
            else
            {
                MessageBox.Show("The Configuration file doesn't exists, Kindly uninstall and reinstall the application.", "Configuration not found!");
            }
        }

        /// <summary>
        /// Writes sync type, schedule and allotted user to ITAM.xml, and seeds LastRunTimeStamp
        /// when it is empty. Does nothing when the file is missing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml"))//means file exists already.
            {
                XmlNodeList xmlnode;
                FileStream xmlfileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                doc.Load(xmlfileStream);
                xmlfileStream.Close(); xmlfileStream.Dispose();
                string Client_System_Key = doc.SelectSingleNode("ITAM/SystemKey/Value").InnerText.Trim();
                // comboBox2 has no value before any user list was loaded or validated, which counts
                // as "0", no user chosen.
                string Allot_UserId = Convert.ToString(comboBox2.SelectedValue ?? "0");
                // A non-blank SystemKey in the file is the gate; Validate's success path is the
                // code here that writes it.
                if (!string.IsNullOrWhiteSpace(Client_System_Key))
                {
                    // ValidateChildren runs both Validating handlers. If it fails, the user check
                    // is skipped, and both failures show the same message.
                    if (this.ValidateChildren() && Allot_UserId != "0")
                    {
                        string SyncTypeInXML = null;
                        if (rbValue == "Real Time")
                        {
                            SyncTypeInXML = "1";
                        }
                        else if (rbValue == "On Demand")
                        {
                            SyncTypeInXML = "2";
                        }
                        FileStream WriteFileStream;
                        // One month before now, formatted as MM/dd/yyyy HH:mm:ss; used only when
                        // no last run time is stored yet.
                        string updateDateTime = DateTime.Now.AddMonths(-1).ToString("MM/dd/yyyy HH:mm:ss");
                        doc.SelectSingleNode("ITAM/SyncType/Value").InnerText = SyncTypeInXML;
                        // Stores the enum number string, for example "1" for OneHour.
                        doc.SelectSingleNode("ITAM/Schedule/Value").InnerText = Convert.ToString(this.comboBox1.SelectedValue);
                        // Safe to read directly because the check above already required a non-"0"
                        // selection.
                        doc.SelectSingleNode("ITAM/AllottedUser/Value").InnerText = Convert.ToString(this.comboBox2.SelectedValue);
                        // Takes the first LastRunTimeStamp element and reads its first child,
                        // expected to be its Value node.
                        xmlnode = doc.GetElementsByTagName("LastRunTimeStamp");
                        String lastRunValue = xmlnode[0].ChildNodes.Item(0).InnerText.Trim();

                        if (string.IsNullOrWhiteSpace(lastRunValue))
                        {
                            doc.SelectSingleNode("ITAM/LastRunTimeStamp/Value").InnerText = updateDateTime;
                        }
                        // Recreating the file truncates it; the whole edited document is then
                        // written back.
                        WriteFileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                        doc.Save(WriteFileStream);
                        WriteFileStream.Close(); WriteFileStream.Dispose();
                        MessageBox.Show("Configuration saved successfully.", "Configuration Saved!");
                    }
                    else
                    {
                        MessageBox.Show("Please Select Allotted User, SyncType and Schedule", "Fields not Selected!");
                    }
                }
                else
                {
                    MessageBox.Show("Please Enter Client Number, Token and Click Validate to Validate yourself", "Client is not Valid User!");
                }
            }
        }

        /// <summary>
        /// Installs and starts the ITAM service through a generated batch file, but only when the
        /// key, client number and token are all stored and IsService is "0". Any exception, such as
        /// a missing node, is logged rather than shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            XmlNodeList xmlnode;
            int i = 0;
            try
            {
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml"))//means file exists already.
                {
                    FileStream xmlfileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Open, FileAccess.Read);
                    doc.Load(xmlfileStream);
                    xmlnode = doc.GetElementsByTagName("ITAM");
                    xmlfileStream.Close();
                    xmlfileStream.Dispose();
                    // As in Form1_Load, each pass reads the same root-based paths.
                    for (i = 0; i <= xmlnode.Count - 1; i++)
                    {
                        if (doc.SelectSingleNode("ITAM/SystemKey/Value").InnerText.Trim() != "" && doc.SelectSingleNode("ITAM/IsService/Value").InnerText.Trim() == "0" && doc.SelectSingleNode("ITAM/ClientNumber/Value").InnerText.Trim() != "" && doc.SelectSingleNode("ITAM/Token/Value").InnerText.Trim() != "")
                        {
                            // The batch is written in the exe folder, the WorkingDirectory it is run
                            // from.
                            System.IO.StreamWriter writer = new System.IO.StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "\\Install.bat");
                            // Directory of the running exe; the service binary is expected beside
                            // it.
                            string strPath = Path.GetDirectoryName(Application.ExecutablePath);
                            writer.WriteLine("@echo Off");
                            writer.WriteLine("echo Installing service...");
                            // sc needs the space after "binPath=" and "start="; delayed-auto
                            // starts the service shortly after boot, and the next line starts it
                            // now.
                            writer.WriteLine("sc create ITAM binPath= \"" + strPath + "\\ITAM_WinService.exe\" start= delayed-auto");
                            writer.WriteLine("sc start ITAM");
                            writer.WriteLine("echo Installing service complete");
                            writer.Flush(); writer.Close(); writer.Dispose(); writer = null;
                            try
                            {
                                //Code to run the batch file as admin process
                                ProcessStartInfo processInfo = new ProcessStartInfo();
                                // Shell execution is needed for the "runas" verb, which asks
                                // Windows to run the batch elevated.
                                processInfo.UseShellExecute = true;
                                processInfo.FileName = "Install.bat";
                                processInfo.WorkingDirectory = (strPath);
                                processInfo.Verb = "runas";
                                Process.Start(processInfo);
                                // IsService is marked "1" as soon as the process launches. The
                                // code does not wait for sc to finish or check whether it
                                // succeeded.
                                FileStream WriteFileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\ITAM.xml", FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                                doc.SelectSingleNode("ITAM/IsService/Value").InnerText = "1";
                                doc.Save(WriteFileStream);
                                // Hides the button so the install cannot be launched twice from
                                // this form.
                                button1.Visible = false;
                                WriteFileStream.Close();
                                WriteFileStream.Dispose();
                            }
                            catch (Exception aException) { WriteLineInFile("Error In Install.bat : " + aException.Message); }
                        }
                        else if (doc.SelectSingleNode("ITAM/IsService/Value").InnerText.Trim() == "0" && (doc.SelectSingleNode("ITAM/SystemKey/Value").InnerText.Trim() == "" || doc.SelectSingleNode("ITAM/ClientNumber/Value").InnerText.Trim() == "" || doc.SelectSingleNode("ITAM/Token/Value").InnerText.Trim() == ""))
                        {
                            // Shown when the service is not installed but the key, client number
                            // or token is still blank.
                            MessageBox.Show("Configuration Info is missing!", "Please Validate Client_Number and Token, then save configuration properly!");
                        }
                        else if (doc.SelectSingleNode("ITAM/IsService/Value").InnerText.Trim() == "1")
                        {
                            // Already marked as installed, so only the button is hidden.
                            button1.Visible = false;
                        }
                    }
                }
            }
            catch (Exception aException) { WriteLineInFile("Error In Service start : " + aException.Message); }
        }
    }
}
