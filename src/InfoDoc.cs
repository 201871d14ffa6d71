using System.Collections;
using System.Collections.Generic;

public class InfoDoc : IEnumerable<InfoDocRow>
{
	private List<InfoDocRow> rows = new List<InfoDocRow>();

	public InfoDoc(string text)
	{
		string[] lines = text.Replace("\r", "").Split('\n');
		string[] columns = lines[0].Split('\t');
		for(int iLine = 1; iLine < lines.Length; ++iLine)
		{
			if(lines[iLine].Length > 0)
			{
				rows.Add(new InfoDocRow(columns, lines[iLine].Split('\t')));
			}
		}
	}

	public int GetRowCount()
	{
		return rows.Count;
	}

	public IEnumerator<InfoDocRow> GetEnumerator()
	{
		return rows.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
