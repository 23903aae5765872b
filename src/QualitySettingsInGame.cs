/*
 * At start, picks quality from graphics memory: up to 512 MB gives level 0, up to 1024 MB level 2,
 * otherwise level 3.
 */
using UnityEngine;

public class QualitySettingsInGame : MonoBehaviour {


	void Start () {
		if (SystemInfo.graphicsMemorySize <= 512)
		{
			QualitySettings.SetQualityLevel(0);
		}
		else if(SystemInfo.graphicsMemorySize <= 1024)
		{
			QualitySettings.SetQualityLevel(2);
		}
		else
		{
			QualitySettings.SetQualityLevel(3);
		}
	}
}
