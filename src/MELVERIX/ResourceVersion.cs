/*
 * Holds version numbers and paths for the app, reading them from a flat JSON object of string
 * values and writing them back in the same quoted-string shape.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class ResourceVersion
    {
        /// <summary>
        /// Each integer stays 0 until a matching key is parsed.
        /// </summary>
        public int          serverListVersion, noticeVersion, appVersion, resourceVersion;
        public string       appPath, resourcePath;

        public ResourceVersion()
        {

        }

        public void     InitWithFile(string content)
        {
            // Null or empty content leaves every field at its current value.
            if(String.IsNullOrEmpty(content) == false)
            {
                // Values are typed as strings, which matches the quoted form SaveToFile produces.
                Dictionary<string, string> dict = FastJson.Deserialize<Dictionary<string, string>>(content);

                // A missing key keeps the field's earlier value, and a present value that is not
                // an integer makes Convert.ToInt32 throw.
                if (dict.ContainsKey("serverListVersion"))
                {
                    serverListVersion = System.Convert.ToInt32(dict["serverListVersion"]);
                }

                if (dict.ContainsKey("noticeVersion"))
                {
                    noticeVersion = System.Convert.ToInt32(dict["noticeVersion"]);
                }

                if (dict.ContainsKey("appVersion"))
                {
                    appVersion = System.Convert.ToInt32(dict["appVersion"]);
                }

                if (dict.ContainsKey("resourceVersion"))
                {
                    resourceVersion = System.Convert.ToInt32(dict["resourceVersion"]);
                }
                
                // appPath is not among the keys read here.
                if(dict.ContainsKey("resourcePath"))
                {
                    resourcePath = System.Convert.ToString(dict["resourcePath"]);
                }
            }
        }

        public string SaveToFile()
        {
            // Each integer is written quoted, so a serverListVersion of 3 gives
            // "serverListVersion":"3". Path strings are inserted as they are.
            string content = string.Format("\"serverListVersion\":\"{0:D}\",\"noticeVersion\":\"{1:D}\",\"appVersion\":\"{2:D}\",\"resourceVersion\":\"{3:D}\",\"resourcePath\":\"{4}\",\"appPath\":\"{5}\"",
                                                            serverListVersion, noticeVersion, appVersion, resourceVersion, resourcePath, appPath);
            // The braces are added outside the format string because literal braces inside it
            // would need escaping.
            return "{" + content + "}";
        }
    }
}
