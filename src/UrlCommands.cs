/*
 * Maps a custom-protocol URL to a CustomUrlCommand by substring search, and extracts the text
 * after its first question mark as an auth token; neither method keeps state.
 */
using System;

namespace DPSApp2
{
    public class UrlCommands
    {
        /// <summary>
        /// Values are explicit, so each command's integer stays fixed however the members are
        /// ordered.
        /// </summary>
        public enum CustomUrlCommand : int
        {
            kUrlCmdNone         = 0,
            kUrlCmdPrefs        = 1,
            kUrlCmdOn           = 2,
            kUrlCmdOff          = 3,
            kUrlCmdMusic        = 4,
            kUrlCmdMovies       = 5,
            kUrlCmdBuiltin      = 6,
            kUrlCmdDesktop      = 7,
            kUrlCmdHeadphones   = 8,
            kUrlCmdQuit         = 9,
            kUrlCmdLaunch       = 10,
            kUrlCmdShowIcon     = 11,
            kUrlCmdHideIcon     = 12,
            kUrlCmdAuth         = 13,
            kUrlCmdSysSettings  = 14
        };

        public static string kCustomUrlProtocol = "lorsaren-dps://";

        /// <summary>
        /// A string without the protocol, or with none of the keywords, gives kUrlCmdNone, and a
        /// null string throws at Trim. IndexOf here is case-sensitive, so DPS_ON is not recognised.
        /// </summary>
        public CustomUrlCommand GetCmdIdFromString(string cmd)
        {
            CustomUrlCommand result = CustomUrlCommand.kUrlCmdNone;

            // trim quotes sometimes added to URLs
            cmd = cmd.Trim(new char[] { '"' });

            // Replace removes every copy of the protocol. The keyword checks then search the whole
            // remainder, including any query text, and the first check in this order wins: a
            // remainder of mode2 gives kUrlCmdMovies, while one containing both launch and quit
            // gives kUrlCmdQuit.
            if (-1 != cmd.IndexOf(kCustomUrlProtocol))
            {
                // strip off protocol
                cmd = cmd.Replace(kCustomUrlProtocol, "");

                // parse it for a command id
                if (-1 != cmd.IndexOf("preferences"))
                    result = CustomUrlCommand.kUrlCmdPrefs;
                else if (-1 != cmd.IndexOf("dps_on"))
                    result = CustomUrlCommand.kUrlCmdOn;
                else if (-1 != cmd.IndexOf("dps_off"))
                    result = CustomUrlCommand.kUrlCmdOff;
                else if ((-1 != cmd.IndexOf("music")) || 
                         (-1 != cmd.IndexOf("mode1")))
                    result = CustomUrlCommand.kUrlCmdMusic;
                else if ((-1 != cmd.IndexOf("movies")) || 
                         (-1 != cmd.IndexOf("mode2")))
                    result = CustomUrlCommand.kUrlCmdMovies;
                else if (-1 != cmd.IndexOf("built-in"))
                    result = CustomUrlCommand.kUrlCmdBuiltin;
                else if (-1 != cmd.IndexOf("desktop"))
                    result = CustomUrlCommand.kUrlCmdDesktop;
                else if (-1 != cmd.IndexOf("headphones"))
                    result = CustomUrlCommand.kUrlCmdHeadphones;
                else if (-1 != cmd.IndexOf("quit"))
                    result = CustomUrlCommand.kUrlCmdQuit;
                else if (-1 != cmd.IndexOf("launch"))
                    result = CustomUrlCommand.kUrlCmdLaunch;
                else if (-1 != cmd.IndexOf("show_icon"))
                    result = CustomUrlCommand.kUrlCmdShowIcon;
                else if (-1 != cmd.IndexOf("hide_icon"))
                    result = CustomUrlCommand.kUrlCmdHideIcon;
                else if (-1 != cmd.IndexOf("auth"))
                    result = CustomUrlCommand.kUrlCmdAuth;
                else if (-1 != cmd.IndexOf("system-settings"))
                    result = CustomUrlCommand.kUrlCmdSysSettings;
            }

            return result;
        }

        /// <summary>
        /// The token is returned exactly as written, without URL decoding or JSON parsing, and is
        /// empty when there is no question mark. Example: auth?abc?d yields abc?d.
        /// </summary>
        public string GetAuthTokenFromString(string cmd)
        {
            string json = "";
            // Only the first '?' ends the command; the token may hold more.
            string[] parts = cmd.Split(new char[] { '?' }, 2);
            if (2 == parts.Length)
                json = parts[1];

            return json;
        }
    }
}
