using System.Collections.Generic;

public class LocalizationModel : Singleton<LocalizationModel>
{
	public Language language = Language.English;

	// Rows of the Localization table by their English text.
	private Dictionary<string, InfoDocRow> allRows = new Dictionary<string, InfoDocRow>();

	protected override void Awake()
	{
		base.Awake();
		foreach(InfoDocRow row in InfoDocs.GetInfoDoc("Localization"))
		{
			allRows[row.GetCell<string>("English")] = row;
		}
	}

	/// <summary>
	/// The text in the chosen language, or the English text where there is no translation.
	/// </summary>
	public string GetLocalizedString(string english)
	{
		InfoDocRow row;
		string text;
		if(allRows.TryGetValue(english, out row) &&
			row.TryGetCell(language.ToString(), out text) &&
			text.Length > 0)
		{
			return text;
		}
		return english;
	}
}
