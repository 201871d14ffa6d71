using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The main save holds BossModel's and PlayerModel's SaveDicts; the secondary save holds the custom
/// bosses. Both are JSON files in Application.persistentDataPath.
/// </summary>
public class SaveModel : Singleton<SaveModel>
{
	private string MainSavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "MainSave.json"); }
	}

	private string SecondarySavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "SecondarySave.json"); }
	}

	protected override void Awake()
	{
		base.Awake();
		// A missing file gives empty SaveDicts, so the starting values apply.
		SaveDict mainSave = ReadSaveFile(MainSavePath);
		BossModel.instance.LoadSaveDict(mainSave.GetValueOrEmpty<SaveDict>("BossModel"));
		PlayerModel.instance.LoadSaveDict(mainSave.GetValueOrEmpty<SaveDict>("PlayerModel"));
		BossModel.instance.LoadSecondarySaveDict(ReadSaveFile(SecondarySavePath));
		GameModel.instance.gameLoaded = true;
	}

	void OnApplicationPause(bool iPause)
	{
		if(iPause)
		{
			WriteSaveFiles();
		}
	}

	void OnApplicationQuit()
	{
		WriteSaveFiles();
	}

	private void WriteSaveFiles()
	{
		SaveDict mainSave = new SaveDict();
		mainSave.Add("BossModel", BossModel.instance.GetSaveDict());
		mainSave.Add("PlayerModel", PlayerModel.instance.GetSaveDict());
		WriteSaveFile(MainSavePath, mainSave);
		WriteSecondarySaveFile();
	}

	public void WriteSecondarySaveFile()
	{
		WriteSaveFile(SecondarySavePath, BossModel.instance.GetSecondarySaveDict());
	}

	private SaveDict ReadSaveFile(string path)
	{
		if(!File.Exists(path))
		{
			Debug.Log("No save at " + path + ", starting values apply");
			return new SaveDict();
		}
		Debug.Log("Loading save " + path);
		return JsonConvert.DeserializeObject<SaveDict>(File.ReadAllText(path));
	}

	private void WriteSaveFile(string path, SaveDict saveDict)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(path, JsonConvert.SerializeObject(saveDict));
		Debug.Log("Wrote save " + path);
	}
}
