/*
 * Talks to the licence and account server through form-encoded HTTP POSTs. Every public call
 * builds its body from Field pairs joined by "&", hands it to Post, and turns the parsed JSON
 * reply into a bool, a string or out values. Post picks the server from IsStaging on every call.
 * RequestOAuthToken stores the access token in fAuthToken and RequestUserName sends that stored
 * token, so the token call has to come first; before it, an empty token is sent.
 * CheckServerConnection is static and always probes the server from the settings, whatever
 * IsStaging says.
 */
using System;

using System.Diagnostics;
using System.Net;
using System.IO;

using System.Text;
using Newtonsoft.Json.Linq;

namespace DPSAuthentication
{
    /// <summary>
    /// Client of the licence and account server: each call posts form fields and reads a JSON
    /// reply whose "success" says yes or no and whose "message" says why.
    /// </summary>
    public class DPSAuth
    {
        private static string kStagingServer = "https://staging.dps-server.example/";
        /// <summary>
        /// Used as HttpWebRequest.Timeout for every request here; 10000 ms is ten seconds.
        /// </summary>
        private static int kNetworkTimeout = 10000; // in ms

        /// <summary>
        /// Holds the token from the last RequestOAuthToken and is cleared to "" when that call is
        /// refused, so RequestUserName then sends an empty access_token.
        /// </summary>
        private string fAuthToken = "";

        public bool IsStaging { get; set; }

        private string Server
        {
            // Evaluated on each access, so a change to IsStaging applies from the next Post on.
            get { return IsStaging ? kStagingServer : DPSApp2.Properties.Settings.Default.AuthServer; }
        }

        /// <summary>
        /// True when the server answers at all, whatever the status.
        /// </summary>
        public static bool CheckServerConnection()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(DPSApp2.Properties.Settings.Default.AuthServer);
                request.Timeout = kNetworkTimeout;
                // Closing the response frees the connection. Only reaching the server matters
                // here, not the body.
                request.GetResponse().Close();
                return true;
            }
            catch (WebException e)
            {
                Trace.WriteLine(e.Message);
                // A WebException that carries a response, such as a 404 or 500, still means the
                // server answered. A timeout or a name lookup failure has no response and gives
                // false.
                return e.Response != null;
            }
        }

        /// <summary>
        /// Returns the reply, or null with err set when there is none or it says no.
        /// </summary>
        private JObject Post(string path, string body, out string err)
        {
            // Starts empty so that a success without a message leaves err as "".
            err = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Server + path);
                request.Method = "POST";
                request.Timeout = kNetworkTimeout;
                // ContentLength takes the byte count, not the string length, because UTF-8 can use
                // several bytes for one character.
                byte[] postBytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;
                using (Stream postStream = request.GetRequestStream())
                {
                    postStream.Write(postBytes, 0, postBytes.Length);
                }

                string replyText;
                try
                {
                    using (WebResponse response = request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        replyText = reader.ReadToEnd();
                    }
                }
                catch (WebException e) when (e.Response != null)
                {
                    using (StreamReader reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        replyText = reader.ReadToEnd();
                    }
                }

                // A body that is not a JSON object throws here and is reported through err by the
                // outer catch.
                JObject reply = JObject.Parse(replyText);
                // err takes the message even on success; a missing message becomes "".
                err = (string)reply["message"] ?? "";
                // A missing or false success counts as a refusal, so execution falls through to
                // return null with err holding the server's message.
                if ((bool?)reply["success"] == true)
                {
                    return reply;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                err = e.Message;
            }
            return null;
        }

        private static string Field(string name, string value)
        {
            // Escaping keeps "&", "=" and spaces in a value from breaking the form body, and a
            // null value is sent as empty. For example, Field("email", "a b&c") gives
            // "email=a%20b%26c".
            return name + "=" + Uri.EscapeDataString(value ?? "");
        }

        public bool UserLogin(string email, string password, out string err)
        {
            JObject reply = Post("user/login", Field("email", email) + "&" + Field("password", password), out err);
            return reply != null;
        }

        public bool GetSubsciptionStatus2(string email, string productName, out string subscriptionType, out string authToken, out string err)
        {
            JObject reply = Post("subscription/status", Field("email", email) + "&" + Field("product", productName), out err);
            // On refusal both outs are "" rather than null. On success they hold the reply's
            // values, which are null when a key is absent.
            subscriptionType = reply == null ? "" : (string)reply["subscription_type"];
            authToken = reply == null ? "" : (string)reply["auth_token"];
            return reply != null;
        }

        public string GetUserActivationJson2(string authToken, string email, string password, out string err)
        {
            JObject reply = Post("activation/get", Field("auth_token", authToken) + "&" + Field("email", email) + "&" +
                Field("password", password), out err);
            // Returns the raw string value of activations, or "" when the server refuses.
            return reply == null ? "" : (string)reply["activations"];
        }

        public bool PostUserActivationJson2(string authToken, string email, string password, string json, out string err)
        {
            JObject reply = Post("activation/post", Field("auth_token", authToken) + "&" + Field("email", email) + "&" +
                Field("password", password) + "&" + Field("activations", json), out err);
            return reply != null;
        }

        public bool ActivateLicenseKey(string email, string licenseKey, string productId, string machineId, out string err)
        {
            JObject reply = Post("license/activate", Field("email", email) + "&" + Field("license_key", licenseKey) + "&" +
                Field("product_id", productId) + "&" + Field("machine_id", AuthUtils.MD5String(machineId)), out err);
            return reply != null;
        }

        public bool DeactivateLicenseKey(string email, string licenseKey, string productId, string machineId, out string err)
        {
            JObject reply = Post("license/deactivate", Field("email", email) + "&" + Field("license_key", licenseKey) + "&" +
                Field("product_id", productId) + "&" + Field("machine_id", AuthUtils.MD5String(machineId)), out err);
            return reply != null;
        }

        /// <summary>
        /// The access token, or null when the server refuses.
        /// </summary>
        public string RequestOAuthToken(string user, string password, string machineId)
        {
            string err;
            JObject reply = Post("oauth/token", Field("grant_type", "password") + "&" + Field("username", user) + "&" +
                Field("password", password) + "&" + Field("machine_id", machineId), out err);
            // Overwrites any earlier token, and a refusal clears it.
            fAuthToken = reply == null ? "" : (string)reply["access_token"];
            // Null signals a refusal. A success whose reply has no access_token also gives null,
            // because fAuthToken is then null.
            return reply == null ? null : fAuthToken;
        }

        public string RequestUserName()
        {
            string err;
            // Sends the token kept from the last RequestOAuthToken. The server's error message is
            // not passed on.
            JObject reply = Post("user/name", Field("access_token", fAuthToken), out err);
            return reply == null ? "" : (string)reply["username"];
        }
    }
}
