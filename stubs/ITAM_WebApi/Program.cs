// Stand-in of the ITAM web API, for running and testing the window and the service on this machine:
// the real server can't be had. It answers m02 (validate a client, give this machine a system key),
// m03 (system data) and m04 (run details) on 127.0.0.1 (port from its own App.config) and keeps its
// clients, the system keys it gave and what it received in its data file (DataFile, beside the exe).
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ITAM_WebApi
{
    static class Program
    {
        static string dataFile = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["DataFile"];
        static JObject data = JObject.Parse(File.ReadAllText(dataFile));

        static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + ConfigurationManager.AppSettings["Port"] + "/");
            listener.Start();
            Console.WriteLine("ITAM web API stand-in listening on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                JObject answer;
                try
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    answer = Answer(context.Request.Url.AbsolutePath.ToLowerInvariant(), JObject.Parse(body));
                }
                catch (Exception e)
                {
                    answer = Response(0, "The request could not be read: " + e.Message, null);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static JObject Answer(string path, JObject request)
        {
            JToken authorization = request["RequestAuthorization"];
            string key = (string)request["RequestObject"]["Client_System_Key"];
            JObject client = data["Clients"].Children<JObject>().FirstOrDefault(c => (string)c["Client_Number"] == (string)authorization["Client_Number"]);
            bool tokenValid = client != null && Decrypt((string)authorization["Token"]) == (string)client["Token"];
            JObject system = client == null ? null : client["Systems"].Children<JObject>().FirstOrDefault(s => (string)s["Client_System_Key"] == key);
            if (path == "/api_layer/client/m02")
            {
                string flag = client == null ? "0" : tokenValid ? "2" : "1";
                if (flag == "2" && system == null)
                {
                    system = new JObject(new JProperty("Client_System_Key", Guid.NewGuid().ToString("N").ToUpper()));
                    ((JArray)client["Systems"]).Add(system);
                    File.WriteAllText(dataFile, data.ToString());
                }
                JObject table = new JObject(new JProperty("Validation_Flag", flag), new JProperty("Client_System_Key", flag == "2" ? (string)system["Client_System_Key"] : ""));
                return Response(1, "Success", new JObject(new JProperty("Table", new JArray(table)), new JProperty("Table1", flag == "2" ? client["Users"] : new JArray())));
            }
            if (path != "/api_layer/client/m03" && path != "/api_layer/client/m04")
                return Response(0, "Unknown method: " + path, null);
            if (!tokenValid || system == null)
                return Response(0, "Client Number, Token or Client System Key is not valid", null);
            // m03 keeps the latest system data, m04 every run's details.
            if (path == "/api_layer/client/m03")
                system["System_Data"] = request["RequestObject"];
            else
                ((JArray)(system["Run_Details"] ?? (system["Run_Details"] = new JArray()))).Add(request["RequestObject"]);
            File.WriteAllText(dataFile, data.ToString());
            return Response(1, "Success", null);
        }

        static JObject Response(int status, string message, JObject responseObject)
        {
            return new JObject(new JProperty("ResponseStatus", status), new JProperty("ResponseMessage", message), new JProperty("ResponseObject", responseObject));
        }

        /// <summary>
        /// Reverses API_Manager.EncryptStringAES: AES-CBC with PKCS7 padding over the UTF-8 text, in Base64.
        /// </summary>
        static string Decrypt(string token)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["AESKey"]);
                aes.IV = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["AESIV"]);
                byte[] cipher = Convert.FromBase64String(token);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
