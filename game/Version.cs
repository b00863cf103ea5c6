/*
 * Writes the application version into an assigned UI label on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Version : MonoBehaviour
{
	public Text mText;

	void Awake()
	{
		// Skips silently when no label is assigned.
		if(mText != null)
		{
			mText.text = "Version " + Application.version;
		}
	}
}
