using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShot : MonoBehaviour {
	int count;
	void Update ()
	{
		// Each K press starts one capture. count numbers the files so captures in one session
		// don't overwrite each other.
		if (Input.GetKeyDown ("k")) {
			StartCoroutine (ScreenshotEncode ());
		}
	}

	IEnumerator ScreenshotEncode()
	{
		// wait for graphics to render
		yield return new WaitForEndOfFrame();

		// create a texture to pass to encoding
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

		// put buffer into texture
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		texture.Apply();

		// split the process up--ReadPixels() and the GetPixels() call inside of the encoder are both pretty heavy
		yield return 0;

		byte[] bytes = texture.EncodeToPNG();

		// save our test image
		string path = Application.dataPath + "/../"+"testscreen-"+count+".png";
		File.WriteAllBytes (path, bytes);
		count++;
		// cleanup
		Object.DestroyObject(texture);

		Debug.Log (path);
	}
}
