using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Xml.Serialization;

/// <summary>
/// The save. Values of the slot in use (MainMenuController.SaveSlotInUse) live in one file per slot
/// under persistentDataPath, written on every save; "outside" values are shared by all slots and go
/// to PlayerPrefs. Objects are stored as XML.
/// </summary>
public static class _SaveManager {

	static Dictionary<string, string> data;
	static string datafile;

	static string SlotFile(int slot){
		return Path.Combine(Application.persistentDataPath, "save" + slot + ".json");
	}

	static Dictionary<string, string> slot(){
		string file = SlotFile(MainMenuController.SaveSlotInUse);
		if(file != datafile){
			datafile = file;
			data = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
		}
		return data;
	}

	static void Save(string value, string key){
		slot()[key] = value;
		File.WriteAllText(datafile, JsonSerializer.Serialize(data));
	}

	public static string LoadString(string key){
		return slot().TryGetValue(key, out string value) ? value : string.Empty;
	}

	public static void Save(bool value, string key){
		Save(value.ToString(), key);
	}

	public static void Save(bool value, string key, bool outside){
		if(!outside){
			Save(value, key);
			return;
		}
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void Save(float value, string key){
		Save(value.ToString("R", CultureInfo.InvariantCulture), key);
	}

	public static bool LoadBool(string key){
		return LoadString(key) == true.ToString();
	}

	public static bool LoadBoolOutside(string key){
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static float LoadFloat(string key){
		string value = LoadString(key);
		return value.Length == 0 ? 0 : float.Parse(value, CultureInfo.InvariantCulture);
	}

	public static bool loadresearch(int n){
		return LoadBool("researchcomplete" + n);
	}

	static void SaveObject<T>(T value, string key){
		StringWriter writer = new StringWriter();
		new XmlSerializer(typeof(T)).Serialize(writer, value);
		Save(writer.ToString(), key);
	}

	static T LoadObject<T>(string key) where T : class {
		string xml = LoadString(key);
		return xml.Length == 0 ? null : (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
	}

	public static void Save(GameSalesNumbers numbers, int n){
		SaveObject(numbers, "GameSalesNumbers" + n);
	}

	public static GameSalesNumbers LoadGSN(int n){
		return LoadObject<GameSalesNumbers>("GameSalesNumbers" + n);
	}

	public static void Save(MMOGameSaleNumbers numbers, int n){
		SaveObject(numbers, "MMOGameSaleNumbers" + n);
	}

	public static MMOGameSaleNumbers MMOLoadGSN(int n){
		return LoadObject<MMOGameSaleNumbers>("MMOGameSaleNumbers" + n);
	}

	public static void SaveHardware(CustomHardware hardware, int n){
		SaveObject(hardware, "CustomHardware" + n);
	}

	public static CustomHardware LoadHardware(int n){
		return LoadObject<CustomHardware>("CustomHardware" + n);
	}

	/// <summary>
	/// A game's design; its name and released flag are also kept on their own for the lists that read
	/// only those.
	/// </summary>
	public static void Save(newgamehandler game, int n){
		SaveObject(game, "GameHandler" + n);
		Save(game.gamename, "GameHandlerName" + n);
		Save(game.released, "GameHandlerReleased" + n);
	}

	public static newgamehandler LoadGameData(int n){
		return LoadObject<newgamehandler>("GameHandler" + n);
	}

	public static void Save(GameSaleHandler handler){
		SaveObject(handler, "GameSaleHandler");
	}

	/// <summary>
	/// The saved handler: its slots, on-sale flags and each game's numbers and design.
	/// </summary>
	public static GameSaleHandler LoadGSH(){
		return LoadObject<GameSaleHandler>("GameSaleHandler");
	}

	public static _Main LoadMain(){
		return LoadObject<_Main>("Main");
	}

	public static void _save(){
		SaveObject(_Main.vars(), "Main");
		if(GameSaleHandler.me != null){
			Save(GameSaleHandler.me);
		}
	}

	public static void DeleteSlot(int n){
		File.Delete(SlotFile(n));
		datafile = null;
		_Main.instance = null;
	}
}
