/*
 * Posts JSON payloads to server endpoints with HttpWebRequest, writes timestamped lines to an
 * append-only log file, and encrypts strings with AES using a key and IV read from app settings.
 * put_System_Data and put_Run_Details each send a payload, parse the JSON reply and build a text
 * summary in the shared static log_Line, which they return instead of writing it to the log.
 * get_Sync_Request returns the parsed reply with no status check or error handling.
 * EncryptStringAES reads the key material, calls EncryptStringToBytes and Base64-encodes the
 * result.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ITAM_WinService
{
    public class API_Manager
    {
        /// <summary>
        /// Opened on the first WriteLineInFile call and reused after that; AutoFlush makes each
        /// line reach the disk as soon as it is written.
        /// </summary>
        private static StreamWriter sLogwriter = null;
        /// <summary>
        /// Captured once when the class is first initialized, so every line written in one process
        /// run goes to a single file named ITAM-API-dd-MMM-yyyy-HH-mm-ss.Log for that start time.
        /// </summary>
        static string strDateTime = DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss");
        /// <summary>
        /// Text summary built by put_System_Data and put_Run_Details; each reassigns it once its
        /// request is created, appends outcome messages and returns it.
        /// </summary>
        private static string log_Line = "";
        /// <summary>
        /// Prefixes each line with the current timestamp. On first use it opens the log file under
        /// BaseDirectory\Log, and it skips creating that folder when the base directory path
        /// already contains "Log".
        /// </summary>
        public static void WriteLineInFile(String str)
        {
            if (sLogwriter != null)
                sLogwriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : " + str);
            else
            {
                if (!AppDomain.CurrentDomain.BaseDirectory.Contains("Log"))
                {
                    // CreateDirectory does nothing if the folder already exists, so a restart
                    // reuses it.
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Log");
                    // File.AppendText creates the file if it is absent and otherwise appends to
                    // it.
                    sLogwriter = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "\\Log\\ITAM-API-" + strDateTime + ".Log");
                    sLogwriter.AutoFlush = true;
                    sLogwriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : " + str);
                }
                else
                {
                    sLogwriter = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "\\Log\\ITAM-API-" + strDateTime + ".Log");
                    sLogwriter.AutoFlush = true;
                    sLogwriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : " + str);
                }
            }
        }
        
        /// <summary>
        /// Sends JsonObject's text as a POST body and returns a log summary. A reply whose
        /// ResponseStatus is 1 is reported as synced along with the full reply, and any other
        /// status adds ResponseMessage. Only WebException is caught; parse errors or a reply
        /// without ResponseStatus propagate to the caller.
        /// </summary>
        public static String put_System_Data(String url, Object JsonObject)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Accept = "application/json";
                // Starts a fresh summary and drops any text left from an earlier call.
                log_Line = DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : Put_System_Data() " + request.ToString();
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The body is whatever JsonObject.ToString() returns, which for a JObject is
                    // its JSON text.
                    streamWriter.Write(JsonObject.ToString());
                    streamWriter.Flush();
                    // Closing the writer also closes the request stream, which ends the body
                    // before GetResponse is called.
                    streamWriter.Close();
                    // GetResponse throws WebException for non-success HTTP status codes, and that
                    // exception lands in the catch below.
                    HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();
                        JObject jResponse = JObject.Parse(result);
                        // Converts the token's text, so both "1" and 1 count as success;
                        // non-numeric text throws FormatException, which is not caught here.
                        if (Convert.ToInt32(jResponse["ResponseStatus"].ToString()) == 1)
                        {
                            log_Line = log_Line + DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : Data is synced to servcer and the response is as below.";
                            log_Line = log_Line + "Server Response : " + jResponse;
                        }
                        else
                        {
                            log_Line = log_Line + "Error occured in data sync process, kindly check your internet or change your credentials. For more help contact talraVex team...";
                            log_Line = log_Line + "Detailed error Message : " + jResponse["ResponseMessage"].ToString();
                        }
                    }
                }
            }
            catch (WebException webex)
            {
                log_Line = log_Line + DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : error in webexception create system data" + webex.ToString();
            }
            return log_Line;
        }

        /// <summary>
        /// Sends the same POST as put_System_Data but returns the parsed reply with no status
        /// check, so network, HTTP and parse errors all reach the caller.
        /// </summary>
        public static JObject get_Sync_Request(String url, Object JsonObject)
        {
            JObject jResponse;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(JsonObject.ToString());
                streamWriter.Flush();
                streamWriter.Close();
                HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    // JObject.Parse throws if the body is not a JSON object, for example an array
                    // or empty text.
                    jResponse = JObject.Parse(result);

                }
            }
            return jResponse;
        }
        /// <summary>
        /// Mirrors put_System_Data for run details, with the same request, the same ResponseStatus
        /// check, different message text and the same shared log_Line.
        /// </summary>
        public static String put_Run_Details(String url, Object JsonObject)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Accept = "application/json";
                log_Line = DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : put_Run_Details() " + request.ToString();
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(JsonObject.ToString());
                    streamWriter.Flush();
                    streamWriter.Close();
                    HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();
                        JObject jResponse = JObject.Parse(result);
                        if (Convert.ToInt32(jResponse["ResponseStatus"].ToString()) == 1)
                        {
                            log_Line = log_Line + DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : Run Information is updated to servcer and the response is as below.";
                            log_Line = log_Line + "Server Response : " + jResponse;
                        }
                        else
                        {
                            log_Line = log_Line + "Error occured in Run Information update process, kindly check your internet or change your credentials. For more help contact talraVex team...";
                            log_Line = log_Line + "Detailed error Message : " + jResponse["ResponseMessage"].ToString();
                        }
                    }
                }
            }
            catch (WebException webex)
            {
                log_Line = log_Line + DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + " : error in webexception create system data" + webex.ToString();
            }
            return log_Line;
        }
        /// <summary>
        /// Uses the UTF-8 bytes of the AESKey and AESIV settings directly, so the key text must
        /// encode to 16, 24 or 32 bytes and the IV text to 16 bytes, or assigning Key or IV throws
        /// CryptographicException. A missing setting gives null, and GetBytes throws on null.
        /// </summary>
        public static string EncryptStringAES(string plainText)
        {
            byte[] Key = Encoding.UTF8.GetBytes(System.Configuration.ConfigurationManager.AppSettings["AESKey"]);
            byte[] IV = Encoding.UTF8.GetBytes(System.Configuration.ConfigurationManager.AppSettings["AESIV"]);

            // Encrypt the string to an array of bytes.
            byte[] encrypted = EncryptStringToBytes(plainText, Key, IV);
            // Base64 turns the raw ciphertext bytes into text that can be stored or sent as a
            // string.
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Rejects null or empty plaintext, key or IV, then encrypts the text as UTF-8 with AES-CBC
        /// and PKCS7 padding. For example, 5 ASCII characters become 5 bytes padded to one 16-byte
        /// block, and exactly 16 bytes pad to 32.
        /// </summary>
        static byte[] EncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }
            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException("iv");
            }

            byte[] encrypted;

            // Create an RijndaelManaged object
            // with the specified key and IV.
            using (var rijAlg = new RijndaelManaged())
            {
                rijAlg.Mode = CipherMode.CBC;
                rijAlg.Padding = PaddingMode.PKCS7;
                // FeedbackSize only matters in CFB mode, so it has no effect in CBC.
                rijAlg.FeedbackSize = 128;
                rijAlg.Key = key;
                rijAlg.IV = iv;

                // Create an encryptor to perform the stream transform.

                var encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption.
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer flushes it and closes the CryptoStream, which
                        // writes the final padded block; reading msEncrypt before that point would
                        // miss that block.
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // MemoryStream.ToArray still returns the data after the stream has been
                        // closed by the disposals above.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }


            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }
    }
}
