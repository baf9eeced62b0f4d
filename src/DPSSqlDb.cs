/*
 * Keeps the app's registration data in a SQLite file named DPSProfileData inside the profiles
 * directory, behind a single shared instance. The constructor creates the four tables if they are
 * absent. Each accessor then opens the shared connection if it is not already open, runs a SELECT,
 * reads the first row or writes one back, and closes the connection. Writers follow one pattern:
 * if any row exists they UPDATE with no WHERE clause, otherwise they INSERT, so each table holds
 * one row. Credentials pass through RC4 and hex encoding; other values are stored as given. A
 * SQLiteException is caught and traced, leaving the empty-string defaults.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;

namespace DPSApp2
{
    class DpsSqlDb
    {
        /// <summary>
        /// Formatted with the database path in single quotes, so a path containing spaces still
        /// parses as one Data Source value; Version=3 selects the SQLite 3 file format.
        /// </summary>
        string fConnectionStr;
        /// <summary>
        /// One connection object is reused by every method. Each method checks State before
        /// opening, so a call that follows an exception can reuse a connection that was left open
        /// instead of opening it twice.
        /// </summary>
        SQLiteConnection fDbConnection;
        static string kRegv2Pt1TableName = "reggie2Pt1";
        static string kKeyTableName = "reggie2";
        static string kMachIdTableName = "reggie3";
        static string kAuthTableName = "reggie4";
        /// <summary>
        /// Key given to RC4 both when saving and when reading credentials, so changing it makes
        /// previously stored credentials decode to different text.
        /// </summary>
        static string kHashPass = "RC4_KEY_PLACEHOLDER";
        /// <summary>
        /// IF NOT EXISTS lets the constructor run at every launch without failing on, or clearing,
        /// tables made earlier; {0} takes the table name.
        /// </summary>
        static string kCreateRegTable = "CREATE TABLE IF NOT EXISTS {0}(name TEXT, pwd TEXT)";
        static string kCreateKeyTable = "CREATE TABLE IF NOT EXISTS {0}(regKey TEXT)";
        static string kCreateMachIdTable = "CREATE TABLE IF NOT EXISTS {0}(machId TEXT)";
        static string kCreateAuthTable = "CREATE TABLE IF NOT EXISTS {0}(authToken TEXT)";

        /// <summary>
        /// Built during type initialization, which opens the database and creates the tables before
        /// Instance first returns.
        /// </summary>
        static readonly DpsSqlDb instance = new DpsSqlDb();

        private DpsSqlDb()
        {
            // Concatenated with no separator, so the file lands inside the profiles directory only
            // if ProfilesDir() ends with a backslash.
            string fullDbFname = ProfileManager.ProfilesDir() + "DPSProfileData";
            fConnectionStr = string.Format("Data Source=\'{0}\';Version=3;", fullDbFname);
            try
            {
                fDbConnection = new SQLiteConnection(fConnectionStr);
                fDbConnection.Open();
                SQLiteCommand regCmd = new SQLiteCommand(string.Format(kCreateRegTable, kRegv2Pt1TableName), fDbConnection);
                regCmd.ExecuteNonQuery();
                SQLiteCommand keyCmd = new SQLiteCommand(string.Format(kCreateKeyTable, kKeyTableName), fDbConnection);
                keyCmd.ExecuteNonQuery();
                SQLiteCommand machCmd = new SQLiteCommand(string.Format(kCreateMachIdTable, kMachIdTableName), fDbConnection);
                machCmd.ExecuteNonQuery();
                SQLiteCommand authCmd = new SQLiteCommand(string.Format(kCreateAuthTable, kAuthTableName), fDbConnection);
                authCmd.ExecuteNonQuery();
                // Closed right after setup; later calls reopen it as needed.
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        public static DpsSqlDb Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Both outputs start as empty strings, so an empty table or a SQLiteException yields an
        /// empty email and password. A stored row is decoded by reversing SaveCredentials' order:
        /// the hex text is turned back into characters first, then RC4 runs.
        /// </summary>
        public void GetCredentials( out string email, out string password ) {
            email = "";
            password = "";
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                string userCommand = string.Format("SELECT * FROM {0}", kRegv2Pt1TableName);
                SQLiteCommand findCredentialsCmd = new SQLiteCommand(userCommand, fDbConnection);
                SQLiteDataReader reader = findCredentialsCmd.ExecuteReader();
                // Only the first row is read; SaveCredentials keeps the table to one row.
                if (reader.Read())
                {
                    email = (string)reader["name"];
                    password = (string)reader["pwd"];
                    reader.Dispose();

                    // One RC4 object decodes both fields, with Text reset before each EnDeCrypt
                    // call.
                    RC4 rc4 = new RC4(kHashPass);
                    rc4.Text = RC4.HexStrToStr(email);
                    email = rc4.EnDeCrypt();
                    rc4.Text = RC4.HexStrToStr(password);
                    password = rc4.EnDeCrypt();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Each value goes through RC4 and is then hex-encoded, so the stored text holds only hex
        /// characters. A SELECT decides between UPDATE and INSERT; because the UPDATE has no WHERE
        /// clause it overwrites every row, which keeps a single credential row. Values are bound as
        /// parameters rather than spliced into the SQL.
        /// </summary>
        public void SaveCredentials(string email, string password)
        {
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                RC4 rc4 = new RC4(kHashPass);
                rc4.Text = email;
                email = RC4.StrToHexStr(rc4.EnDeCrypt());
                rc4.Text = password;
                password = RC4.StrToHexStr(rc4.EnDeCrypt());
                string userCommand = string.Format("SELECT * FROM {0}", kRegv2Pt1TableName);
                SQLiteCommand findUserCmd = new SQLiteCommand(userCommand, fDbConnection);
                SQLiteDataReader reader = findUserCmd.ExecuteReader();
                findUserCmd.Dispose();
                if (reader.Read()) {
                    // The reader is disposed before the write command runs on the same connection.
                    reader.Dispose();
                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("UPDATE {0} SET name=@name, pwd=@pwd", kRegv2Pt1TableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@name", email);
                    updateCmd.Parameters.AddWithValue("@pwd", password);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                else {
                    reader.Dispose();
                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("INSERT INTO {0} (name, pwd) VALUES(@name, @pwd)", kRegv2Pt1TableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@name", email);
                    updateCmd.Parameters.AddWithValue("@pwd", password);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Returns the stored id, or on first use generates a GUID, stores it and returns it, so
        /// the id stays the same across runs. Guid.ToString() gives the 36-character hyphenated
        /// form of 8-4-4-4-12 hex digits. If the INSERT throws a SQLiteException, the new id is
        /// still returned but not stored, so the next call generates another.
        /// </summary>
        public string GetMachineId()
        {
            string result = "";
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                string machineIdStr = string.Format("SELECT * FROM {0}", kMachIdTableName);
                SQLiteCommand machineIdCmd = new SQLiteCommand(machineIdStr, fDbConnection);
                SQLiteDataReader reader = machineIdCmd.ExecuteReader();
                if (reader.Read())
                {
                    result = (string)reader["machId"];
                }
                else
                {
                    Guid machId = Guid.NewGuid();
                    result = machId.ToString();

                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("INSERT INTO {0} (machId) VALUES(@machId)", kMachIdTableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@machId", result);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                reader.Dispose();
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the first stored key, or an empty string when the table is empty or a
        /// SQLiteException occurs.
        /// </summary>
        public string GetRegKey()
        {
            string result = "";
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                string regKeyCmdStr = string.Format("SELECT * FROM {0}", kKeyTableName);
                SQLiteCommand regKeyCmd = new SQLiteCommand(regKeyCmdStr, fDbConnection);
                SQLiteDataReader reader = regKeyCmd.ExecuteReader();
                if (reader.Read())
                {
                    result = (string)reader["regKey"];
                    reader.Dispose();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Same select-then-update-or-insert pattern as SaveCredentials, but the key is stored as
        /// given, without the RC4 and hex steps.
        /// </summary>
        public void SaveRegKey(string regKey)
        {
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                string findKeyCmdStr = string.Format("SELECT * FROM {0}", kKeyTableName);
                SQLiteCommand findKeyCmd = new SQLiteCommand(findKeyCmdStr, fDbConnection);
                SQLiteDataReader reader = findKeyCmd.ExecuteReader();
                findKeyCmd.Dispose();
                if (reader.Read())
                {
                    reader.Dispose();
                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("UPDATE {0} SET regKey=@regKey", kKeyTableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@regKey", regKey);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                else
                {
                    reader.Dispose();
                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("INSERT INTO {0} (regKey) VALUES(@regKey)", kKeyTableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@regKey", regKey);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// The using blocks dispose the command and reader even if reading throws; an empty table
        /// gives an empty string.
        /// </summary>
        public string GetAuthToken()
        {
            string result = "";
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                string tokenCmdStr = string.Format("SELECT * FROM {0}", kAuthTableName);
                using (SQLiteCommand tokenCmd = new SQLiteCommand(tokenCmdStr, fDbConnection))
                using (SQLiteDataReader reader = tokenCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = (string)reader["authToken"];
                        reader.Dispose();
                    }
                }
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Writes the single token row the same way SaveRegKey does, storing the token text as
        /// given.
        /// </summary>
        public void SaveAuthToken(string token)
        {
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                {
                    fDbConnection.Open();
                }
                string findTokenCmdStr = string.Format("SELECT * FROM {0}", kAuthTableName);
                SQLiteCommand findTokenCmd = new SQLiteCommand(findTokenCmdStr, fDbConnection);
                SQLiteDataReader reader = findTokenCmd.ExecuteReader();
                findTokenCmd.Dispose();
                if (reader.Read())
                {
                    reader.Dispose();
                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("UPDATE {0} SET authToken=@authToken", kAuthTableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@authToken", token);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                else
                {
                    reader.Dispose();
                    SQLiteCommand updateCmd = new SQLiteCommand(string.Format("INSERT INTO {0} (authToken) VALUES(@authToken)", kAuthTableName), fDbConnection);
                    updateCmd.Parameters.AddWithValue("@authToken", token);
                    updateCmd.ExecuteNonQuery();
                    updateCmd.Dispose();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }
    }
}
