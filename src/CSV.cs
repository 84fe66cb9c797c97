using UnityEngine;

public class CSV {

	/// <summary>
	/// The text resource name as a [row, column] grid of its comma-separated cells, leaving out the
	/// first skip lines; short rows are padded with empty cells.
	/// </summary>
	public static string[,] LoadCsv(string name, int skip){
		string[] lines = ((TextAsset)Resources.Load(name)).text.TrimEnd('\n', '\r').Split('\n');
		int rows = Mathf.Max(0, lines.Length - skip);
		int columns = 0;
		for(int i = skip; i < lines.Length; i++){
			columns = Mathf.Max(columns, lines[i].Split(',').Length);
		}
		string[,] grid = new string[rows, columns];
		for(int i = 0; i < rows; i++){
			string[] cells = lines[i + skip].TrimEnd('\r').Split(',');
			for(int j = 0; j < columns; j++){
				grid[i, j] = j < cells.Length ? cells[j] : string.Empty;
			}
		}
		return grid;
	}
}
