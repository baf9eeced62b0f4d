/*
 * Serves the profile catalogue from one SQLite file, DPSProfileData in the profiles folder,
 * through a single instance created when the class is initialised. The constructor runs the schema
 * script when no profiles table exists. After that, every query method opens its own connection,
 * runs one parameterised query through Query, and maps the rows into Manufacturer or ProfileInfo
 * objects, closing the connection before it returns. Profile images are not in the database: they
 * are read from the Images folder next to it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;

namespace DPSApp2
{
    /// <summary>
    /// Reads the profile data (manufacturers, content types, profiles and their presets) from the
    /// same SQLite file as DpsSqlDb. A file without the profile tables gets them from
    /// Profiles/ProfileData.sql.
    /// </summary>
    class ProfileDb2Manager
    {
        static string kSchemaFileName = "ProfileData.sql";
        static string kImagesDirName = "Images";
        /// <summary>
        /// Both profile queries select this column list, so ReadProfile always finds the columns it
        /// reads by name.
        /// </summary>
        static string kProfileColumns = "id, model_name, description, image_name, content_type1_id, content_type2_id";

        /// <summary>
        /// Built by the static initialiser. If the constructor throws, for example on a missing
        /// schema script, the type fails to initialise and every later Instance access throws.
        /// </summary>
        static readonly ProfileDb2Manager instance = new ProfileDb2Manager();

        string fConnectionStr;

        private ProfileDb2Manager()
        {
            // ProfilesDir ends with a separator, so the file name is simply appended. The quotes
            // let the path hold characters such as spaces or semicolons.
            fConnectionStr = string.Format("Data Source=\'{0}\';Version=3;", ProfileManager.ProfilesDir() + "DPSProfileData");
            using (SQLiteConnection connection = Open())
            {
                SQLiteCommand findCmd = new SQLiteCommand(
                    "SELECT count(*) FROM sqlite_master WHERE type='table' AND name='profiles'", connection);
                // Zero profiles tables means the whole script runs once. Only this one table is
                // checked, so a file that has it but lacks another table is left unchanged.
                if (Convert.ToInt32(findCmd.ExecuteScalar()) == 0)
                {
                    string sql = File.ReadAllText(ProfileManager.ProfilesDir() + kSchemaFileName);
                    // The whole script runs as one command, and SQLite executes its statements in
                    // turn.
                    new SQLiteCommand(sql, connection).ExecuteNonQuery();
                }
            }
        }

        public static ProfileDb2Manager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// The caller owns the open connection and must dispose it; every caller here wraps it in
        /// using.
        /// </summary>
        SQLiteConnection Open()
        {
            SQLiteConnection connection = new SQLiteConnection(fConnectionStr);
            connection.Open();
            return connection;
        }

        SQLiteDataReader Query(SQLiteConnection connection, string sql, params object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position, the first as @p0 and the second as @p1, so the SQL must
                // name them in that order.
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            // The reader needs the open connection, so it must be read before that connection is
            // disposed.
            return cmd.ExecuteReader();
        }

        static ProfileInfo ReadProfile(SQLiteDataReader reader)
        {
            // Convert.ToInt32 accepts the 64-bit integers that SQLite returns. A NULL in any of
            // these columns throws.
            return new ProfileInfo()
            {
                ProfileId = Convert.ToInt32(reader["id"]),
                ModelName = (string)reader["model_name"],
                Description = (string)reader["description"],
                ImageName = (string)reader["image_name"],
                ContentType1Id = Convert.ToInt32(reader["content_type1_id"]),
                ContentType2Id = Convert.ToInt32(reader["content_type2_id"])
            };
        }

        /// <summary>
        /// The names of the two content types, in that order.
        /// </summary>
        public List<string> ContentNames(int contentType1Id, int contentType2Id)
        {
            List<string> names = new List<string>();
            using (SQLiteConnection connection = Open())
            {
                // An id with no row is skipped. For example, if only the second id exists, the
                // list holds one name, at index 0.
                foreach (int id in new int[] { contentType1Id, contentType2Id })
                {
                    using (SQLiteDataReader reader = Query(connection, "SELECT name FROM content_types WHERE id=@p0", id))
                    {
                        if (reader.Read())
                        {
                            names.Add((string)reader["name"]);
                        }
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// The preset text of the profile for that content type, "" when there is none.
        /// </summary>
        public string ProfileDataForIdContentType(int profileId, int contentTypeId)
        {
            using (SQLiteConnection connection = Open())
            using (SQLiteDataReader reader = Query(connection,
                "SELECT data FROM presets WHERE profile_id=@p0 AND content_type_id=@p1", profileId, contentTypeId))
            {
                // Only the first matching row is read.
                return reader.Read() ? (string)reader["data"] : "";
            }
        }

        /// <summary>
        /// Null when the image is missing.
        /// </summary>
        public Image ImageForName(string name)
        {
            string path = ProfileManager.ProfilesDir() + kImagesDirName + Path.DirectorySeparatorChar + name;
            // Image.FromFile keeps the file open until the image is disposed, and disposing it is
            // left to the caller.
            return File.Exists(path) ? Image.FromFile(path) : null;
        }

        public List<Manufacturer> Manufacturers()
        {
            List<Manufacturer> manufacturers = new List<Manufacturer>();
            using (SQLiteConnection connection = Open())
            using (SQLiteDataReader reader = Query(connection, "SELECT id, name FROM manufacturers ORDER BY name"))
            {
                while (reader.Read())
                {
                    manufacturers.Add(new Manufacturer()
                    {
                        ManufacturerId = Convert.ToInt32(reader["id"]),
                        ManufacturerName = (string)reader["name"]
                    });
                }
            }
            return manufacturers;
        }

        public List<ProfileInfo> ProfilesForManufacturer(int manufacturerId, int outputType)
        {
            List<ProfileInfo> profiles = new List<ProfileInfo>();
            using (SQLiteConnection connection = Open())
            using (SQLiteDataReader reader = Query(connection, "SELECT " + kProfileColumns +
                " FROM profiles WHERE manufacturer_id=@p0 AND output_type=@p1 ORDER BY model_name", manufacturerId, outputType))
            {
                while (reader.Read())
                {
                    profiles.Add(ReadProfile(reader));
                }
            }
            return profiles;
        }

        /// <summary>
        /// Null when there is no profile of that id.
        /// </summary>
        public ProfileInfo ProfileForId(int profileId)
        {
            using (SQLiteConnection connection = Open())
            using (SQLiteDataReader reader = Query(connection, "SELECT " + kProfileColumns + " FROM profiles WHERE id=@p0", profileId))
            {
                // Only the first row with that id is mapped.
                return reader.Read() ? ReadProfile(reader) : null;
            }
        }
    }
}
