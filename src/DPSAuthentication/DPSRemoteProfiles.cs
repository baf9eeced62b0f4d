/*
 * Posts account credentials and machine details as a URL-encoded form to a fixed server endpoint
 * and hands back the response body as profile XML. CreateBody builds the ASCII form bytes, which
 * GetProfilesFromServer writes into a POST request with a ten-second timeout. The result is true
 * only when an HTTP 200 body was read in full.
 */
using System;

using System.Diagnostics;
using System.Net;
using System.IO;

using System.Text;

namespace DPSAuthentication
{
    //This implements remote profile fetching and checking for profile updates.
    class DPSRemoteProfiles
    {
        private static string kServer = "https://dps-server.example/";
        private static string kProfilesPath = "profiles/update";
        private static int kNetworkTimeout = 10000; // in ms
        private byte[] CreateBody(string email, string password, string version,
            string type, string uuid)
        {
            // A null email or password becomes an empty field rather than throwing; the uuid is
            // sent only after passing through AuthUtils.MD5String.
            string body = "email=" + Uri.EscapeDataString(email ?? "") +
                "&password=" + Uri.EscapeDataString(password ?? "") +
                "&type_id="+type +
                "&machine_id=" + AuthUtils.MD5String(uuid) +
                "&machine_friendly_name=" + Environment.MachineName +
                "&version=" + version + //In the form x.y.z.build
                "&iamnotversionone=1";
            // ContentLength is later set from this byte count, so it must match the bytes actually
            // written.
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(body);                
        }

        public bool GetProfilesFromServer(string email, string password, string version, string type, string uuid, out string profilesXml)
        {
            bool retVal = false;
            // Assigned before the try so the out parameter is an empty string on every failure
            // path.
            profilesXml = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(kServer + kProfilesPath);
                request.Method = "POST";
                request.Timeout = kNetworkTimeout; //10 seconds.

                byte[] postBytes = CreateBody(email, password, version, type, uuid);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;

                             
                // Get the response.
                using (Stream postStream = request.GetRequestStream())
                {
                    postStream.Write(postBytes, 0, postBytes.Length);
                    postStream.Close();
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Other status codes that do not throw leave profilesXml empty and the result
                    // false.
                    if (HttpStatusCode.OK == response.StatusCode)
                    {



                        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            profilesXml = reader.ReadToEnd();

                            // Set only after ReadToEnd returns, so a connection dropped mid-read
                            // still yields false and an empty string.
                            retVal = true;

                            reader.Close(); //Close
                        }
                    }
                    response.Close();
                }
            }
            catch (WebException e)
            {
                // Timeouts, connection failures and error status codes from GetResponse arrive
                // here as WebException.
                Trace.WriteLine(e.Message);
            }
            catch (IOException e)
            {
                // The connection dropped while the body was read.
                Trace.WriteLine(e.Message);
            }
            return retVal; //leave on network failure.
        }
    }
}
