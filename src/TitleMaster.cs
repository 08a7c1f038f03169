/*
 * Applies the saved BGM and SE volumes, then starts the title music.
 */
using UnityEngine;


public class TitleMaster : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The volumes are set first so the title BGM starts at the saved levels.
        SoundManager.Instance.SetVolume(SavableSingleton<SaveData>.Instance.bgmVolume,
                                      SavableSingleton<SaveData>.Instance.seVolume);

        SoundManager.Instance.PlayBGM(SoundManager.BGMList.Title_BGM);

    }
}
