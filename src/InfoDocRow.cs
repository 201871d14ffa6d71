using System;
using System.Collections.Generic;
using System.Globalization;

public class InfoDocRow
{
	private Dictionary<string, string> cells = new Dictionary<string, string>();

	public InfoDocRow(string[] columns, string[] values)
	{
		for(int iColumn = 0; iColumn < columns.Length && iColumn < values.Length; ++iColumn)
		{
			cells[columns[iColumn]] = values[iColumn];
		}
	}

	/// <summary>
	/// Parses the cell as T: an enum by member name, else a number or string. False where the
	/// column is missing or the cell does not parse.
	/// </summary>
	public bool TryGetCell<T>(string column, out T value)
	{
		value = default(T);
		string cell;
		if(!cells.TryGetValue(column, out cell))
		{
			return false;
		}
		if(typeof(T).IsEnum)
		{
			if(!Enum.IsDefined(typeof(T), cell))
			{
				return false;
			}
			value = (T)Enum.Parse(typeof(T), cell);
			return true;
		}
		try
		{
			value = (T)Convert.ChangeType(cell, typeof(T), CultureInfo.InvariantCulture);
			return true;
		}
		catch(Exception e) when (e is FormatException || e is OverflowException)
		{
			return false;
		}
	}

	public T GetCell<T>(string column)
	{
		T value;
		TryGetCell(column, out value);
		return value;
	}
}
