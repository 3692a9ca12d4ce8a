using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ITAM_1._0;

namespace ITAM.Tests
{
    /// <summary>
    /// Opens Form1 as Program.Main does, on a thread of its own, against the ITAM.xml that the build
    /// copies beside the tests; a message box is read and closed as soon as it shows.
    /// </summary>
    static class Window
    {
        static readonly string ConfigFile = Path.Combine(StandIn.Folder, "ITAM.xml");
        static readonly string Shipped = File.ReadAllText(ConfigFile);

        /// <summary>Puts back the shipped ITAM.xml and works from its folder, as the window's exe does.</summary>
        public static void Reset()
        {
            File.WriteAllText(ConfigFile, Shipped);
            Environment.CurrentDirectory = StandIn.Folder;
        }

        /// <summary>Shows a Form1, runs the steps on it and returns the captions of its message boxes.</summary>
        public static List<string> Run(Action<Form1> steps)
        {
            List<string> captions = new List<string>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                HashSet<Form> seen = new HashSet<Form>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && seen.Add(f)).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                try
                {
                    using (Form1 form = new Form1())
                    {
                        form.Show();
                        try
                        {
                            steps(form);
                        }
                        finally
                        {
                            // One Form1 a process keeps its log open; each of these windows closes its own.
                            Field<StreamWriter>(form, "sLogwriter")?.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw error;
            return captions;
        }

        public static T Control<T>(Form1 form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Validate(Form1 form, string clientNumber, string token)
        {
            Control<TextBox>(form, "txtClientNumber").Text = clientNumber;
            Control<TextBox>(form, "txtToken").Text = token;
            Control<Button>(form, "btn_Validate").PerformClick();
        }

        public static XmlDocument Config()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigFile);
            return doc;
        }

        public static string Value(string node)
        {
            return Config().SelectSingleNode("ITAM/" + node + "/Value").InnerText;
        }
    }
}
