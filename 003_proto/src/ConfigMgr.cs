/*
 * Loads comma-separated config tables from text assets into nested dictionaries keyed by table
 * name, row id and field name, and serves lookups over them through a lazily created singleton.
 * LoadHotUpdateConfig must run first: it creates ConfigDictionary and ConfigLongthDictionary,
 * picks the language suffix in InitConfig and parses the hotupdate_keywords resource.
 * InitAssetConfig then fetches config.ab, and its callback indexes every text asset by name,
 * parses only the localized app_keywords table, sets Initdone, raises the load-done events and
 * initialises dependent managers. After that, getTable and the helpers built on it parse any other
 * indexed table on its first request and cache it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class ConfigMgr
{
	public const string TASK_EMPIRE = "task_empire";
	public const string CHAPTER_CONDITION = "chapter_condition";

	/// <summary>
	/// Created on first access; a new instance has null ConfigDictionary and Initdone false until
	/// LoadHotUpdateConfig and the config.ab callback have run.
	/// </summary>
	public static ConfigMgr Instance
	{
		get
		{
			if (ConfigMgr.m_Instance == null)
			{
				ConfigMgr.m_Instance = new ConfigMgr();
			}
			return ConfigMgr.m_Instance;
		}
	}

	/// <summary>
	/// Drops the singleton so the next Instance access builds an empty one; the static bad-word
	/// callback and CurLangKey are kept.
	/// </summary>
	public static void Release()
	{
		ConfigMgr.m_Instance = null;
	}

	public void DelayLoadConfig()
	{
	}

	/// <summary>
	/// Returns the row only when every listed key exists and holds a non-empty value. Each failing
	/// key is logged before null is returned, so all problems show up in one call; a missing row is
	/// logged here as well as by getLine.
	/// </summary>
	public Dictionary<string, string> CheckLine(int id, string tableName, params string[] keys)
	{
		Dictionary<string, string> line = this.getLine(id, tableName);
		if (line == null)
		{
			Log.DTag(base.GetType().Name, "超找不到记录,表名:{1},Id:{0}", new object[]
			{
				id,
				tableName
			});
			return null;
		}
		bool flag = true;
		for (int i = 0; i < keys.Length; i++)
		{
			if (!line.ContainsKey(keys[i]))
			{
				Log.DTag(base.GetType().Name, "找不到相应的字段:{0},表名:{1},Id:{2}", new object[]
				{
					keys[i],
					tableName,
					id
				});
				flag = false;
			}
			else if (string.IsNullOrEmpty(line[keys[i]]))
			{
				Log.DTag(base.GetType().Name, "内容为空,字段:{0},表名:{1},ID:{2}", new object[]
				{
					keys[i],
					tableName,
					id
				});
				flag = false;
			}
		}
		if (flag)
		{
			return line;
		}
		return null;
	}

	/// <summary>
	/// Clears Initdone, so getTable returns null until the config.ab callback runs again, and
	/// assigns fresh caches before InitConfig, which calls Clear on them and needs them to exist.
	/// </summary>
	public void LoadHotUpdateConfig()
	{
		this.Initdone = false;
		this.ConfigDictionary = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
		this.ConfigLongthDictionary = new Dictionary<string, int>();
		this.InitConfig();
		List<TextAsset> list = new List<TextAsset>();
		string text = "hotupdate_keywords";
		TextAsset textAsset = Resources.Load(text, typeof(TextAsset)) as TextAsset;
		// The name is set explicitly because OnLoadHotUpdateConfigCallBack stores the parsed table
		// under the asset name.
		textAsset.name = text;
		list.Add(textAsset);
		this.OnLoadHotUpdateConfigCallBack(list);
	}

	/// <summary>
	/// Chooses CurLangKey, the suffix appended to localized table names, and the engine language. A
	/// saved gameLan above 0 wins: 1 gives English, 3 gives Russian, and any other positive value
	/// is logged and rewritten to 1. With 0, a negative value or nothing saved, the system language
	/// picks Russian for Russian and English for everything else.
	/// </summary>
	public void InitConfig()
	{
		// Both caches must already exist; on a fresh instance they stay null until
		// LoadHotUpdateConfig assigns them.
		this.ConfigDictionary.Clear();
		this.ConfigLongthDictionary.Clear();
		SystemLanguage systemLanguage = Application.systemLanguage;
		int @int = PlayerPrefs.GetInt("gameLan", 0);
		RalvilorLanguage language = RalvilorLanguage.en_US;
		if (@int > 0)
		{
			int num = @int;
			switch (num)
			{
			case 1:
				ConfigMgr.CurLangKey = "_en_US";
				language = RalvilorLanguage.en_US;
				break;
			case 3:
				ConfigMgr.CurLangKey = "_ru_RU";
				language = RalvilorLanguage.ru_RU;
				break;
			default:
				Log.ETag("cfg", "error lan {0}", new object[]
				{
					@int
				});
				PlayerPrefs.SetInt("gameLan", 1);
				ConfigMgr.CurLangKey = "_en_US";
				language = RalvilorLanguage.en_US;
				break;
			}
		}
		else if (systemLanguage == SystemLanguage.English)
		{
			ConfigMgr.CurLangKey = "_en_US";
			language = RalvilorLanguage.en_US;
		}
		else if (systemLanguage == SystemLanguage.Russian)
		{
			ConfigMgr.CurLangKey = "_ru_RU";
			language = RalvilorLanguage.ru_RU;
		}
		else
		{
			ConfigMgr.CurLangKey = "_en_US";
			language = RalvilorLanguage.en_US;
		}
		MelraNex.Instance.SetLanguage(language);
		Log.I("assets", "Config lan {0} language {1}", new object[]
		{
			ConfigMgr.CurLangKey,
			language
		});
	}

	/// <summary>
	/// Results arrive through the OnCallBack callback, which sets Initdone; lookups made before
	/// that return null or -1.
	/// </summary>
	public void InitAssetConfig()
	{
		AssetsMgr.Instance.GetAsset(new TextAssetLoadedCallback(this.OnCallBack), "config.ab", new string[0]);
	}

	public void InitBadWord()
	{
		Log.I("assets", "InitBadWord", new object[0]);
		// Emptied first, so BadWord stays empty if txt.ab or the badword asset can't be found.
		DataMgr.Instance.BadWord = string.Empty;
		AssetsMgr instance = AssetsMgr.Instance;
		// The callback is kept in a static field and built only once, so repeated calls reuse the
		// same delegate, even across Release.
		if (ConfigMgr.wf == null)
		{
			ConfigMgr.wf = delegate(List<TextAsset> list)
			{
				if (list == null)
				{
					Log.ETag("cfg", "txt.ab load fail", new object[0]);
					return;
				}
				// Formatting with an empty suffix gives just the base name, so this lookup uses no
				// language suffix.
				string tableName = string.Format("{0}{1}", "badword", string.Empty);
				int num = list.FindIndex((TextAsset item) => item.name == tableName);
				if (num == -1)
				{
					Log.ETag("cfg", "cant found the {0} in txt.ab ", new object[]
					{
						tableName
					});
					return;
				}
				DataMgr.Instance.BadWord = list[num].text;
			};
		}
		instance.GetAsset(ConfigMgr.wf, "txt.ab", new string[0]);
	}

	/// <summary>
	/// Parses each asset and adds it under its name. Add throws on a duplicate name; the catch
	/// reports the index reached and keeps the tables added before it.
	/// </summary>
	private void OnLoadHotUpdateConfigCallBack(List<TextAsset> txts)
	{
		if (txts == null)
		{
			Log.DTag("cfg", "No Config Data", new object[0]);
			return;
		}
		int num = 0;
		string arg = string.Empty;
		try
		{
			for (int i = 0; i < txts.Count; i++)
			{
				num = i;
				Dictionary<string, Dictionary<string, string>> data = this.getData(txts[i]);
				this.ConfigDictionary.Add(txts[i].name, data);
			}
		}
		catch (Exception e)
		{
			GalveniaSDK.ReportException(e, string.Format("表:{0} 第{1}报错,{2}", arg, num, e.Message + " " + e.StackTrace));
		}
	}

	/// <summary>
	/// Rebuilds the name-to-asset index that AddTable later parses from. Entries that test false,
	/// such as null ones, are logged and skipped, and a later asset with the same name replaces an
	/// earlier one.
	/// </summary>
	private void OnCallBack(List<TextAsset> txts)
	{
		this.txtAsset.Clear();
		if (txts == null)
		{
			Log.ETag("cfg", "No Config Data", new object[0]);
			return;
		}
		try
		{
			for (int i = 0; i < txts.Count; i++)
			{
				TextAsset textAsset = txts[i];
				if (textAsset)
				{
					this.txtAsset[textAsset.name] = textAsset;
				}
				else
				{
					Log.ETag("cfg", "the txt is null index {0}", new object[]
					{
						i
					});
				}
			}
			// Only the language table is parsed here, e.g. app_keywords_en_US when CurLangKey is
			// _en_US; every other table waits for its first getTable call.
			string tableName = "app_keywords";
			string text = string.Format("{0}{1}", tableName, ConfigMgr.CurLangKey);
			Log.I("assets", "添加多语言表:" + text, new object[0]);
			this.AddTable(text);
			// Set before the events are raised so listeners can already call getTable. An
			// exception from any listener or from DelayInst is caught below, and the steps after
			// it are skipped.
			this.Initdone = true;
			UIMgr.SetLodingPlayStart(lodingState.ConfigLoadDone);
			Log.I("assets", "Raises_configLoadingOK", new object[0]);
			EventSysteam.Raises_configLoadingOK();
			Log.I("assets", "EID_ConfigFileLoadDone 1", new object[0]);
			EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(0x2EE, 1));
			Log.I("assets", "begin DelayInst", new object[0]);
			this.DelayInst();
			Log.I("assets", "end DelayInst", new object[0]);
		}
		catch (Exception e)
		{
			GalveniaSDK.ReportException(e, "ConfigMgr OnCallBack " + e.Message + " " + e.StackTrace);
		}
	}

	/// <summary>
	/// Parses one table from the txtAsset index into ConfigDictionary and returns true only when it
	/// was newly added. A name already cached is logged and returns false, which is how getTable
	/// ends up reporting a load error for a table that parsed to zero rows.
	/// </summary>
	private bool AddTable(string tableName)
	{
		bool result = false;
		if (this.txtAsset == null)
		{
			Log.ETag("cfg", "txtAsset is null", new object[0]);
			return result;
		}
		if (!this.txtAsset.ContainsKey(tableName))
		{
			Log.ETag("cfg", "cant found the table {0} in txtAsset", new object[]
			{
				tableName
			});
			return result;
		}
		TextAsset textAsset = this.txtAsset[tableName];
		if (this.ConfigDictionary.ContainsKey(tableName))
		{
			Log.DTag("assets", "初始化配置文件名称重复：{0} {1}", new object[]
			{
				tableName,
				this.ConfigDictionary.Count
			});
		}
		else
		{
			Dictionary<string, Dictionary<string, string>> data = this.getData(textAsset);
			if (data == null)
			{
				Log.ETag("cfg", "getData error table {0}", new object[]
				{
					tableName
				});
			}
			else
			{
				this.ConfigDictionary[tableName] = data;
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Each manager is initialised only when its Instance tests true; otherwise the miss is logged
	/// and the next manager still runs.
	/// </summary>
	private void DelayInst()
	{
		if (ItemMgr.Instance)
		{
			ItemMgr.Instance.ItemMgrInst();
		}
		else
		{
			Log.DTag("cfg", "ItemMgr.Instance is null", new object[0]);
		}
		if (reserveServiceMgr.Instance)
		{
			reserveServiceMgr.Instance.ResSerInst();
		}
		else
		{
			Log.DTag("cfg", "reserveServiceMgr.Instance is null", new object[0]);
		}
		if (GuideMgr.Instance)
		{
			GuideMgr.Instance.InstLableData();
		}
		else
		{
			Log.DTag("cfg", "GuideMgr.Instance is null", new object[0]);
		}
	}

	/// <summary>
	/// Parses comma-separated text where the second non-empty line holds the field names and data
	/// rows start at index linestart (3). Columns from colStart (1) on are stored by field name;
	/// column 0 is the row id, used as the outer key and copied into __id. Example: lines 'a',
	/// 'id,name', 'b', '101,Sword' give {101: {name: Sword, __id: 101}} and a recorded length of 1.
	/// Every failure returns an empty dictionary rather than null.
	/// </summary>
	private Dictionary<string, Dictionary<string, string>> getData(TextAsset binAsset)
	{
		Dictionary<string, Dictionary<string, string>> dictionary = new Dictionary<string, Dictionary<string, string>>();
		if (binAsset == null)
		{
			Log.ETag("cfg", "binAsset is null", new object[0]);
			return dictionary;
		}
		if (string.IsNullOrEmpty(binAsset.name))
		{
			Log.ETag("cfg", "binAsset name is empty", new object[0]);
			return dictionary;
		}
		if (string.IsNullOrEmpty(binAsset.text))
		{
			Log.ETag("cfg", "binAsset text is empty", new object[0]);
			return dictionary;
		}
		// RemoveEmptyEntries drops the empty piece between \r and \n, so CRLF and LF files give
		// the same line indexes and fully blank lines are not counted.
		string[] array = binAsset.text.Split(new char[]
		{
			'\r',
			'\n'
		}, StringSplitOptions.RemoveEmptyEntries);
		if (array.Length < 2)
		{
			Log.ETag("cfg", "the table error txt {0}", new object[]
			{
				binAsset.text
			});
			return dictionary;
		}
		// Cells are split on the first character of splitword with no quoting, so a comma inside a
		// cell shifts every column after it.
		string[] array2 = array[1].Split(new char[]
		{
			this.splitword[0]
		});
		for (int i = this.linestart; i < array.Length; i++)
		{
			string text = array[i].Trim();
			if (string.IsNullOrEmpty(text))
			{
				continue;
			}
			string[] array3 = text.Split(new char[]
			{
				this.splitword[0]
			});
			Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
			for (int j = this.colStart; j < array3.Length; j++)
			{
				if (array3.Length <= j || array2.Length <= j)
				{
					Log.ETag("cfg", "repeat field table {0} rowNum {1}", new object[]
					{
						binAsset.name,
						i
					});
				}
				else
				{
					string text2 = array3[j];
					string text3 = array2[j];
					// When a field name repeats in the header, its first occurrence keeps the
					// value.
					if (dictionary2.ContainsKey(text3))
					{
						Log.ETag("cfg", "repeat field table {0} field {1}", new object[]
						{
							binAsset.name,
							text3
						});
					}
					else if (j >= array2.Length)
					{
						Log.ETag("cfg", "the record col larger than fields index {0} fields {1}", new object[]
						{
							j,
							array2.Length
						});
					}
					else
					{
						dictionary2[text3] = text2;
					}
				}
			}
			// Duplicate ids keep the first row; later ones are logged and dropped.
			string key = array3[0];
			if (dictionary.ContainsKey(key))
			{
				Log.DTag("cfg", "repeat record table {0} id {1}", new object[]
				{
					binAsset.name,
					key
				});
			}
			else
			{
				dictionary2["__id"] = key;
				dictionary[key] = dictionary2;
			}
		}
		// Counts every line from linestart, including whitespace-only lines and dropped
		// duplicates, so it can exceed the number of stored rows.
		this.ConfigLongthDictionary[binAsset.name] = array.Length - this.linestart;
		return dictionary;
	}

	/// <summary>
	/// Returns null before Initdone. A table missing or empty in the cache is parsed through
	/// AddTable on demand; if that fails, the cached value, null or the empty table, is returned
	/// after logging.
	/// </summary>
	public Dictionary<string, Dictionary<string, string>> getTable(string tablename)
	{
		Dictionary<string, Dictionary<string, string>> dictionary = null;
		if (!this.Initdone)
		{
			Log.ETag("cfg", "config.ab not init", new object[0]);
			return dictionary;
		}
		this.ConfigDictionary.TryGetValue(tablename, out dictionary);
		if (dictionary == null || dictionary.Count <= 0)
		{
			bool flag = this.AddTable(tablename);
			if (!flag)
			{
				Log.ETag("cfg", "getTable {0} load Error", new object[]
				{
					tablename
				});
				return dictionary;
			}
			this.ConfigDictionary.TryGetValue(tablename, out dictionary);
			if (dictionary == null || dictionary.Count <= 0)
			{
				Log.ETag("cfg", "cant not found {0} or count is 0", new object[]
				{
					tablename
				});
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Returns each row id parsed as an int, loading the table on demand as getTable does;
	/// int.Parse throws FormatException on a non-numeric id. Returns null before Initdone or when
	/// the table can't be loaded or has no rows.
	/// </summary>
	public List<int> get_All_key(string tablename)
	{
		if (!this.Initdone)
		{
			return null;
		}
		List<int> list = new List<int>();
		Dictionary<string, Dictionary<string, string>> dictionary;
		this.ConfigDictionary.TryGetValue(tablename, out dictionary);
		if (dictionary != null && dictionary.Count > 0)
		{
			foreach (string name in dictionary.Keys)
			{
				list.Add(int.Parse(name));
			}
			return list;
		}
		bool flag = this.AddTable(tablename);
		if (flag)
		{
			this.ConfigDictionary.TryGetValue(tablename, out dictionary);
			if (dictionary != null && dictionary.Count > 0)
			{
				foreach (string name2 in dictionary.Keys)
				{
					list.Add(int.Parse(name2));
				}
				return list;
			}
		}
		else
		{
			Log.DTag("config", "{0} cant find", new object[]
			{
				tablename
			});
		}
		return null;
	}

	/// <summary>
	/// Gives -1 before Initdone and 0 for a table not yet parsed; lazily loaded tables get a count
	/// only after their first getTable call.
	/// </summary>
	public int getTableLength(string tablename)
	{
		if (!this.Initdone)
		{
			return -1;
		}
		if (this.ConfigLongthDictionary.ContainsKey(tablename))
		{
			return this.ConfigLongthDictionary[tablename];
		}
		return 0;
	}

	public Dictionary<string, string> getLine(int id, string tablename)
	{
		return this.getLine(id.ToString(), tablename, true);
	}

	/// <summary>
	/// Null when the table is unavailable or the id is absent; showError controls only the
	/// missing-id log.
	/// </summary>
	public Dictionary<string, string> getLine(string id, string tablename, bool showError = true)
	{
		Dictionary<string, string> result = null;
		Dictionary<string, Dictionary<string, string>> table = this.getTable(tablename);
		if (table == null)
		{
			return result;
		}
		if (!table.ContainsKey(id))
		{
			if (showError)
			{
				Log.ETag("cfg", "cant found the record id {0} tablename {1}", new object[]
				{
					id,
					tablename
				});
			}
			return result;
		}
		result = table[id];
		return result;
	}

	public string getValue(int id, string keyname, string tablename)
	{
		return this.getValue(id.ToString(), keyname, tablename, true);
	}

	/// <summary>
	/// Returns an empty string, never null, for a missing table, row or field, so callers can't
	/// tell a missing cell from an empty one.
	/// </summary>
	public string getValue(string id, string keyname, string tablename, bool showError = true)
	{
		string result = string.Empty;
		Dictionary<string, Dictionary<string, string>> table = this.getTable(tablename);
		if (table == null || table.Count == 0)
		{
			return result;
		}
		if (table.ContainsKey(id) && table[id].ContainsKey(keyname))
		{
			result = table[id][keyname];
		}
		else if (showError)
		{
			Log.ETag("cfg", "cant found the cell tablename {0} Id {1} field {2}", new object[]
			{
				tablename,
				id,
				keyname
			});
		}
		return result;
	}

	/// <summary>
	/// Linear scan for the first row whose "type" and "level" match. Returns 0 when there is no
	/// match. The speed text is converted with the invariant culture.
	/// </summary>
	public float GetResCollectSpeed(int rType, int level)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		string text = rType.ToString();
		string text2 = level.ToString();
		string text3 = string.Empty;
		string text4 = string.Empty;
		string text5 = string.Empty;
		Dictionary<string, Dictionary<string, string>> table = this.getTable("map_gather_point");
		if (table != null)
		{
			foreach (string key in table.Keys)
			{
				dictionary = table[key];
				// The indexer throws KeyNotFoundException when a row lacks type, level or
				// gather_speed, e.g. a row with fewer cells than the header.
				text3 = dictionary["type"];
				text4 = dictionary["level"];
				if (text3 != string.Empty && text4 != string.Empty && text.Equals(text3) && text2.Equals(text4))
				{
					text5 = dictionary["gather_speed"];
					break;
				}
			}
		}
		float result = 0f;
		if (text5 != string.Empty)
		{
			result = Convert.ToSingle(text5, CultureInfo.InvariantCulture);
		}
		return result;
	}

	public BuildingType GetBuildType(int buildId)
	{
		// A missing cell comes back as an empty string, which int.Parse rejects with
		// FormatException.
		int num = int.Parse(this.getValue(buildId, "buildingtype", "city_building"));
		return (BuildingType)num;
	}

	/// <summary>
	/// Returns the localized key_name of the first row whose buildingtype matches, or an empty
	/// string; dictionary key order decides which row comes first.
	/// </summary>
	public string GetBuildName(BuildingType btype)
	{
		Dictionary<string, Dictionary<string, string>> table = this.getTable("city_building");
		Dictionary<string, string> dictionary = null;
		List<string> list = new List<string>(table.Keys);
		string result = string.Empty;
		for (int i = 0; i < list.Count; i++)
		{
			dictionary = table[list[i]];
			if (dictionary["buildingtype"] == ((int)btype).ToString())
			{
				result = I18N.T(dictionary["key_name"]);
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Keeps the highest level among rows of this type, e.g. levels 1, 5 and 3 give 5; no matching
	/// row gives 0.
	/// </summary>
	public int GetBuildMaxLv(BuildingType btype)
	{
		int result = 0;
		Dictionary<string, Dictionary<string, string>> table = this.getTable("city_building");
		Dictionary<string, string> dictionary = null;
		List<string> list = new List<string>(table.Keys);
		for (int i = 0; i < list.Count; i++)
		{
			dictionary = table[list[i]];
			if (dictionary["buildingtype"] == ((int)btype).ToString() && int.Parse(dictionary["level"]) > result)
			{
				result = int.Parse(dictionary["level"]);
			}
		}
		return result;
	}

	/// <summary>
	/// Replaces the singleton; code still holding the old instance keeps its old data, and the new
	/// one needs the full load sequence again.
	/// </summary>
	public void ResetData()
	{
		ConfigMgr.m_Instance = null;
		ConfigMgr.m_Instance = new ConfigMgr();
	}

	/// <summary>
	/// Suffix appended to localized table names; it is static, so Release and ResetData keep it.
	/// </summary>
	public static string CurLangKey = "_en_US";

	private static ConfigMgr m_Instance;

	private readonly Dictionary<string, TextAsset> txtAsset = new Dictionary<string, TextAsset>();

	/// <summary>
	/// Index of the first data row in the split line array; index 1 holds the field names.
	/// </summary>
	private int linestart = 3;

	/// <summary>
	/// First column stored as a field; column 0 is the row id.
	/// </summary>
	private int colStart = 1;

	private string splitword = ",";

	/// <summary>
	/// Set only by OnCallBack and cleared by LoadHotUpdateConfig; lookups refuse to load tables
	/// until it is true.
	/// </summary>
	private bool Initdone;

	/// <summary>
	/// Table name, then row id, then field name, to cell text.
	/// </summary>
	public Dictionary<string, Dictionary<string, Dictionary<string, string>>> ConfigDictionary;

	/// <summary>
	/// Per table, the line count computed at the end of getData.
	/// </summary>
	public Dictionary<string, int> ConfigLongthDictionary;

	private static TextAssetLoadedCallback wf;
}
