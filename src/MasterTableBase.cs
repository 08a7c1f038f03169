/*
 * Loads a CSV text resource into a list of row objects. Load splits the text into lines and takes
 * the first line as column names. ParseLine turns each row into a dictionary keyed by those names,
 * which the row type uses to fill itself.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

using System.Linq;


public class MasterTableBase<T> where T : MasterBase, new() {
	protected List<T> masters;
	/// <summary>
	/// Stays null until Load has run.
	/// </summary>
	public List<T> All { get { return masters; } }

	public void Load( string filePath ){
		string csvText = ( Resources.Load( filePath , typeof(TextAsset) ) as TextAsset).text;
		// Trimming and removing carriage returns normalizes line ends. The appended newline leaves
		// an empty last line, which ParseLine skips as a one-element row.
		csvText = csvText.Trim().Replace("\r", string.Empty) + "\n";
		List<string> lines = csvText.Split('\n').ToList();
		string[] headerElements = lines[0].Split(',');
		lines.RemoveAt(0);

		masters = new List<T>();
		foreach( string line in lines ){
			ParseLine( line, headerElements );
		}
	}

	private void ParseLine( string line, string[] headerElements ){
		string[] elements = line.Split(',');

		// An empty line splits into one element. This check also skips every row of a one-column
		// table.
		if (elements.Length == 1)
			return;

		if (elements.Length != headerElements.Length) {
			Debug.LogWarning(string.Format("can't load: {0}", line));
			return;
		}

		// Header names must be distinct, because Add throws on a duplicate key.
		Dictionary<string, string> dic = new Dictionary<string, string>();
		for (int i = 0; i < elements.Length; ++i) {
			dic.Add(headerElements[i], elements[i]);
		}

		T element = new T();
		element.Load(dic);
		masters.Add(element);
	}
}
