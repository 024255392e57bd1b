/*
 * Loads a comma-separated word list once into a lookup keyed by each word's first and second
 * characters, then scans character arrays for those words. Until Init runs, the table is empty and
 * nothing matches; Uninit clears it so Init can load again. FindSensitive steps through positions
 * and asks MatchToken, which uses MatchString to compare the rest of each word.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using MELVERIX;
using System;
using System.Security.Cryptography.X509Certificates;

namespace MELVERIX
{
	[ExportToLua]
	public class SensitiveFilter
	{

		private static SensitiveFilter _instance;
		public static SensitiveFilter Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SensitiveFilter();
				}
				return _instance;
			}
		}

		#region init
		private bool _inited;
	
		/// <summary>
		/// Maps first character to second character to remaining tails; single-character words sit
		/// under '*' with an empty tail, so "ab,abc,x" gives a→b→["c",""] and x→*→[""].
		/// </summary>
		private Dictionary<char, Dictionary<char, List<string>>> _sensitiveDict = new Dictionary<char, Dictionary<char, List<string>>>();
		public void Init()
		{
			if (_inited) {
				return;
			}

            try
            {
                string readFile = string.Empty;
                if (GameConfig.UseABLua)
                {

                    QDebug.Log(DEBUG_LEVEL.LOG, "UseABLua " + QResourceManager.PersistentPath + "Lua/SensitiveWords.txt", false);
                    StreamReader sr = File.OpenText(QResourceManager.PersistentPath + "Lua/SensitiveWords.txt");
                    readFile = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    string path = Application.streamingAssetsPath + "/Lua/SensitiveWords.txt";

                    if (File.Exists(path))
                    {
                        StreamReader sr = new StreamReader(path);
                        readFile = sr.ReadToEnd();
                        sr.Close();
                    }
                    else
                    {
                        QDebug.Log("Loader file failed: SensitiveWords.txt", false);
                    }
                }

                BuildDict(readFile);
            }
            catch (Exception e)
            {
                QDebug.Log(DEBUG_LEVEL.CATCH_EXCEPTION, "Load <lua/SensitiveWords>  Error! " + e.ToString(), DEBUG_CATEGORY.SYSTEM, false);
            }

            // This is set even after a failed load, so Init will not retry until Uninit runs; a
            // missing file leaves the table empty.
            _inited = true;
		}
		public void Uninit()
		{
			if (!_inited) {
				return;
			}

			foreach (var v1 in _sensitiveDict.Values) {
				foreach (var v2 in v1.Values) {
					v2.Clear();
				}
				v1.Clear();
			}
			_sensitiveDict.Clear();
			_inited = false;
		}

		private void BuildDict(string txt)
		{
			string[] arr = txt.Split(',');
			foreach (string src in arr) {
				string s = src.Trim();
				if (s.Length <= 0) {
					continue;
				}

				char c = s[0];
				Dictionary<char, List<string>> d1;
				if (false == _sensitiveDict.ContainsKey(c)) {
					d1 = new Dictionary<char, List<string>>();
					_sensitiveDict.Add(c, d1);
				}else {
					d1 = _sensitiveDict[c];
				}

				c = s.Length < 2 ? '*' : s[1];
				List<string> l;
				if (d1.ContainsKey(c)) {
					l = d1[c];
				}else {
					l = new List<string>();
					d1.Add(c, l);
				}

				if (s.Length < 2) {
					if (false == l.Contains(string.Empty)) {
						l.Add(string.Empty);
					}
					continue;
				}

				string s1 = s.Substring(2);
				if (false == l.Contains(s1)) {
					l.Add(s1);
				}
			}

			foreach (var v1 in _sensitiveDict.Values) {
				foreach (var v2 in v1.Values) {
					// Descending order puts a tail before any shorter tail it extends, so "c" is
					// tried before "" and the longer word wins.
					v2.Sort(SortDescending);
				}
			}
		}

		private int SortDescending(string n1, string n2)
		{
			return n2.CompareTo(n1);
		}
		#endregion
		/// <summary>
		/// On success index stays at the match start, so the caller must move it past res or the
		/// same match is found again; on failure index ends at src.Length.
		/// </summary>
		public bool FindSensitive(char[] src, ref int index, out string res)
		{
			res = string.Empty;
			while (index < src.Length) {
				if (MatchToken(src, index, out res)) {
					return true;
				}
		
				++index;
			}

			return false;
		}


		/// <summary>
		/// With the table above, scanning "zabcd" at index 1 finds a→b, matches tail "c" at index 3
		/// and returns res "abc".
		/// </summary>
		private bool MatchToken(char[] src, int index, out string res)
		{
			res = string.Empty;
			char c = src[index];
			if (_sensitiveDict.ContainsKey(c)) {
				Dictionary<char, List<string>> d1 = _sensitiveDict[c];

				res += c;
				List<string> l;
				if (index + 1 < src.Length) {
					c = src[index + 1];
					if (d1.ContainsKey(c)) {

						l = d1[c];
						foreach (string s in l) {
							if (MatchString(src, index + 2, s)) {
								res += c + s;
								return true;
							}
						}
						

					}
				}

				// Falls back to single-character words when no two-character entry matched; their
				// empty tail matches at once, leaving res as the first character.
				c = '*';
				if (d1.ContainsKey(c)) {
					l = d1[c];
					foreach (string s in l) {
						if (MatchString(src, index + 1, s)) {
							if (s != string.Empty) {
								res += c;
								res += s;
							}
							return true;
						}
					}
				}
			}
			return false;
		}

		private bool MatchString(char[] src, int index, string s)
		{
			// Stops a tail that would run past the end of src from being read out of range.
			if (src.Length < s.Length + index) {
				return false;
			}

			for (int i = 0; i < s.Length; ++i) {
				if (src[index + i] != s[i]) {
					return false;
				}
			}
			return true;
		}

	}
}
