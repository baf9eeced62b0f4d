/*
 * Keeps a subscription's per-machine activation records. It parses them from JSON that carries a
 * SHA-256 hash over the records' subscription ids, and writes them back with a freshly computed
 * hash. The constructor runs JsonToStruct; UpdateActivationJson, DeactivateJson and
 * CheckForValidActivation then change the in-memory list and return it serialized again. A hash
 * mismatch sets the list to null, after which those three return null with success false. An empty
 * input starts an empty list with no check at all.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace DPSApp2
{
    /// <summary>
    /// One activation slot; both dates are local-time strings in the invariant M/d/yyyy h:mm:ss tt
    /// form made by FormattedTodayStr.
    /// </summary>
    public class SubsciptionActivationData
    {
        public string SubscriptionId { get; set; }
        public string ProductName { get; set; }
        public string MachineId { get; set; }
        public string DateCreated { get; set; }
        public string DateModified { get; set; }
    };

    class SubscriptionActivation
    {
        private struct SubsciptionActivationStruct
        {
            /// <summary>
            /// Null only after a hash mismatch, which blocks every later update.
            /// </summary>
            public List<SubsciptionActivationData> UserSubActivations;
            public string Hash;
        }

        /// <summary>
        /// Cap on records; UpdateActivationJson appends a new one only while Count is below this.
        /// </summary>
        public static int MaxActivations { get; } = 10;
        private static string Sha256Pepper { get; } = "SHA256_PEPPER_PLACEHOLDER";
        private SubsciptionActivationStruct fUserSubActivationStruct;

        public SubscriptionActivation(string json)
        {
            JsonToStruct(json);
        }

        private void InitActivationsArray()
        {
            fUserSubActivationStruct.UserSubActivations = new List<SubsciptionActivationData>();
        }

        /// <summary>
        /// Only non-empty SubscriptionId values feed the hash. They are sorted, joined with no
        /// separator and followed by the pepper before hashing. Example: ids B, A and an empty one
        /// hash the string AB plus the pepper, so record order and the other fields do not change
        /// the result. A null list yields an empty string.
        /// </summary>
        private string ActivationsArrayHash()
        {
            String hashStr = "";
            if (fUserSubActivationStruct.UserSubActivations != null)
            {
                List<string> activationsArrayList = new List<string>();
                foreach(var activation in fUserSubActivationStruct.UserSubActivations)
                {
                    if (!string.IsNullOrEmpty(activation.SubscriptionId))
                    {
                        activationsArrayList.Add(activation.SubscriptionId);
                    }
                }
                activationsArrayList.Sort();
                string hashString = "";
                foreach (var item in activationsArrayList)
                {
                    hashString += item;
                }
                hashStr = DPSAuthentication.AuthUtils.SHA256String(hashString + Sha256Pepper);
            }
            return hashStr;
        }

        public void JsonToStruct(string json)
        {
            try
            {
                // A null or empty string is treated as a new store: an empty list with no hash
                // check.
                if (string.IsNullOrEmpty(json))
                {
                    InitActivationsArray();
                }
                else
                {
                    fUserSubActivationStruct = JsonConvert.DeserializeObject<SubsciptionActivationStruct>(json);
                    string calcHash = ActivationsArrayHash();
                    StringComparer comparer = StringComparer.OrdinalIgnoreCase;
                    // Compared ignoring case, so hash text that differs only in letter case still
                    // matches.
                    if (comparer.Compare(fUserSubActivationStruct.Hash, calcHash) != 0)
                    {
                        DpsMessages.ShowErrorMsg("The SHA hash does not match the subscription activations data.");
                        fUserSubActivationStruct.UserSubActivations = null;
                    }
                }
            }
            catch (Exception)
            {
                // Malformed JSON, or any throw while hashing, resets to an empty list rather than
                // null, so later updates start from scratch.
                DpsMessages.ShowErrorMsg("There was an error parsing subscription activations.");
                InitActivationsArray();
            }
        }

        /// <summary>
        /// The hash is recomputed before serializing, so every returned string carries a hash that
        /// matches its own list; a null list gives an empty string, not null.
        /// </summary>
        public string StructToJson()
        {
            String outputStr = "";
            if (fUserSubActivationStruct.UserSubActivations != null)
            {
                fUserSubActivationStruct.Hash = ActivationsArrayHash();
                outputStr = JsonConvert.SerializeObject(fUserSubActivationStruct, Formatting.Indented);
            }
            return outputStr;
        }

        private string FormattedTodayStr()
        {
            // Local time with no leading zeros on month, day and hour, ending in AM or PM; the
            // 90-day pass parses it back with the same invariant info.
            return DateTime.Now.ToString("M/d/yyyy h:mm:ss tt", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Tries four passes in order and stops at the first that succeeds. It refreshes a record
        /// matching product and machine (the subscription id is not compared). Failing that, it
        /// fills the first record with a blank product or machine, then takes over the first record
        /// last modified more than 90 days ago, then appends a record while under MaxActivations.
        /// The JSON is returned whether or not a slot was found.
        /// </summary>
        public string UpdateActivationJson(string inSubscriptionId, string inProductName, string inMachineId, out bool success)
        {
            success = false;

            if (fUserSubActivationStruct.UserSubActivations == null)
            {
                return null;
            }

            // First look for a matching activation and update
            foreach (var item in fUserSubActivationStruct.UserSubActivations)
            {
                if ((inProductName == item.ProductName) &&
                    (inMachineId == item.MachineId))
                {
                    success = true;
                    item.DateModified = FormattedTodayStr();
                    break;
                }
            }

            // If no existing activation is found, look for an empty slot to use
            if (false == success)
            {
                foreach (var item in fUserSubActivationStruct.UserSubActivations)
                {
                    if (string.IsNullOrWhiteSpace(item.ProductName) ||
                        string.IsNullOrWhiteSpace(item.MachineId))
                    {
                        success = true;
                        item.SubscriptionId = inSubscriptionId;
                        item.ProductName = inProductName;
                        item.MachineId = inMachineId;
                        item.DateCreated = FormattedTodayStr();
                        item.DateModified = FormattedTodayStr();
                        break;
                    }
                }
            }

            // If no empty slot is found, look for an activation that has not been used for 90 days
            if (false == success)
            {
                foreach (var item in fUserSubActivationStruct.UserSubActivations)
                {
                    try
                    {
                        // A date that fails to parse throws; the catch skips that record and the
                        // loop moves on.
                        DateTime dateModified = DateTime.Parse(item.DateModified, DateTimeFormatInfo.InvariantInfo);
                        if ((DateTime.Now - dateModified).TotalDays > 90)
                        {
                            success = true;
                            item.SubscriptionId = inSubscriptionId;
                            item.ProductName = inProductName;
                            item.MachineId = inMachineId;
                            item.DateCreated = FormattedTodayStr();
                            item.DateModified = FormattedTodayStr();
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        success = false;
                    }
                }
            }

            // If we still find no matching activation or available slot, try adding a new one till we reach max
            if ((false == success) && (fUserSubActivationStruct.UserSubActivations.Count < MaxActivations))
            {
                // Example: with 9 recent, filled records a 10th is appended; with 10, success
                // stays false and the unchanged list is returned with its hash.
                fUserSubActivationStruct.UserSubActivations.Add(new SubsciptionActivationData());
                SubsciptionActivationData item = fUserSubActivationStruct.UserSubActivations.Last();
                success = true;
                item.SubscriptionId = inSubscriptionId;
                item.ProductName = inProductName;
                item.MachineId = inMachineId;
                item.DateCreated = FormattedTodayStr();
                item.DateModified = FormattedTodayStr();
            }

            if (false == success)
            {
                DpsMessages.ShowErrorMsg("You have reached the maximum number of active computers for your account.");
            }

            return StructToJson();
        }

        public string DeactivateJson(string inSubscriptionId, string inProductName, string inMachineId, out bool success)
        {
            success = false;
            if (fUserSubActivationStruct.UserSubActivations == null)
            {
                return null;
            }

            // Look for a matching activation and remove it
            foreach (var item in fUserSubActivationStruct.UserSubActivations)
            {
                if ((inProductName == item.ProductName) &&
                    (inMachineId == item.MachineId))
                {
                    success = true;
                    // Only the first match is removed. The break is also needed, because
                    // continuing a foreach after Remove would throw on the changed list.
                    fUserSubActivationStruct.UserSubActivations.Remove(item);
                    break;
                }
            }
            // Returned even when nothing matched, with success false.
            return StructToJson();
        }

        /// <summary>
        /// Matches on product and machine only, and refreshes DateModified, which keeps a record in
        /// use from being reclaimed by the 90-day pass in UpdateActivationJson.
        /// </summary>
        public string CheckForValidActivation(string inProductName, string inMachineId, out bool success)
        {
            success = false;

            if (fUserSubActivationStruct.UserSubActivations == null)
            {
                return null;
            }

            // Look for a matching activation and update
            foreach (var item in fUserSubActivationStruct.UserSubActivations)
            {
                if ((inProductName == item.ProductName) &&
                    (inMachineId == item.MachineId))
                {
                    success = true;
                    item.DateModified = FormattedTodayStr();
                    break;
                }
            }

            return StructToJson();
        }
    }
}
