/*
 * Holds one equipment row, filled from the CSV by matching column names to its properties. The
 * per-language names are gathered into an array.
 */
using UnityEngine;

public class SoubiMaster : MasterBase {

	//装備の数を設定
	public int SoubiNumber { get; private set;}
	//効果の定義/装備によって異なる効果を定義
	public int AbilityNumber { get; private set;}
	//レア度/高さ（小さい方がレア）
	public int RareRate { get; private set;}
	//効果の量、発射速度やHPなど/装備によって異なる効果を定義
	public float Amount { get; private set;}
	//0.35なら135%増減
	public float AmountRate { get; private set;}
	//name_ja
	public string Name_ja { get; private set;}
	//name_en
	public string Name_en { get; private set;}
	//name_zh
	public string Name_zh { get; private set;}
	//name_ko
	public string Name_ko { get; private set;}

	//装備名
	public string[] NameList;

	//言語ごとに装備名をセットする
	public void SetNames(){
		// The order matches the indices SetLanguage reads. SetNames must be called after Load,
		// because the array is not built otherwise.
		NameList = new string[] {
			Name_ja,
			Name_en,
			Name_zh,
			Name_ko
		};
	}
}
