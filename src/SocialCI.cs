/*
 * Takes a screenshot, waits, then shares it through SocialConnector with the saved tap count and a
 * link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SocialCI : MonoBehaviour
{
	private string text;
	private string URL;

	private string imagePath{
		get{
			return Application.persistentDataPath + "/image.png"; //アプリ用の固定ディレクトリ
		}
	}

	public void _share()
	{
		StartCoroutine (Share ());
	}

	public IEnumerator Share()
	{
        // On mobile, Unity saves a relative file name under persistentDataPath, which matches
        // imagePath.
        ScreenCapture.CaptureScreenshot("image.png");

        yield return new WaitForEndOfFrame();

        URL = "http://games-site.example/game/redirect_tohou.html";
		text = "東方連打記録 現在のタップ数は " + SavableSingleton<SaveData>.Instance.totalTapCount + "回!! #東方連打録 ";

        // The extra second lets the capture finish writing before the share starts.
        yield return new WaitForSeconds(1);

        SocialConnector.SocialConnector.Share (text, URL, imagePath);
    }
}
