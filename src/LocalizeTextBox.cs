/*
 * Chooses on-screen text by language. Start replaces a Text component's content according to a
 * shared localize number. SetLanguage returns one entry from a four-language array according to
 * the system language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeTextBox : MonoBehaviour {
	[Multiline]
	public string englishText;
	[Multiline]
	public string chaiText;
	[Multiline]
	public string kanText;

	void Start(){
		Text t = GetComponent<Text>();

		// A value of 0 keeps the text set in the editor. For 3 and 2, the English text is written
		// first and is replaced only when that language's field is non-empty.
		if( CommonCanvas.LOCALIZE_NUMBER == 0 ){
				//何もせず日本語
		}else if( CommonCanvas.LOCALIZE_NUMBER == 3 ){
			t.text = englishText;
			if( kanText.Length != 0 )
				t.text = kanText;
		}else if( CommonCanvas.LOCALIZE_NUMBER == 2 ){
			t.text = englishText;
			if( chaiText.Length != 0 )
				t.text = chaiText;
		}else{
			if( englishText.Length != 0 )
				t.text = englishText;
		}
	}

	/// <summary>
	/// Expects the indices 0 Japanese, 1 English (also used for every other language), 2 Chinese
	/// and 3 Korean.
	/// </summary>
	public static string SetLanguage( string[] sList ){
		if( Application.systemLanguage == SystemLanguage.Japanese )
			return sList[0];
		else if( Application.systemLanguage == SystemLanguage.Korean )
			return sList[3];
		else if( Application.systemLanguage == SystemLanguage.Chinese ||
				 Application.systemLanguage == SystemLanguage.ChineseSimplified ||
				 Application.systemLanguage == SystemLanguage.ChineseTraditional	)
		   return sList[2];
		return sList[1];
	}
}
