/*
 * Fades this object's UI Image and/or Text color toward a random target, reaching it after
 * TimeToTranslate seconds, then picks a new random target and repeats.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChange : MonoBehaviour {

    public static ColorChange myScript;

	public bool Is_Image;
	public bool Is_Text;
	public float TimeToTranslate;

	private float timeLeft;
	private Color targetColor;
	void Awake ()
	{
				myScript = this;
		}

	// Update is called once per frame
	void Update ()
	{
				// When the remaining time fits inside this frame, the color snaps to the target
				// and the timer restarts. On the first frame timeLeft is 0, so this branch runs
				// before any target has been picked and applies the field's default color.
				if (timeLeft <= Time.deltaTime) {
						if (Is_Image) {
								gameObject.GetComponent<Image> ().color = targetColor;
						}
			
						if (Is_Text) {
								gameObject.GetComponent<Text> ().color = targetColor;
						}
								targetColor = new Color (Random.value, Random.value, Random.value);
								timeLeft = TimeToTranslate;

				} else {

			

						if (Is_Image) {
								// Moving by deltaTime/timeLeft of the remaining gap lands on the
								// target as the timer runs out: with 2 s left and a 0.5 s frame, a
								// quarter of the gap is covered.
								gameObject.GetComponent<Image> ().color = Color.Lerp (gameObject.GetComponent<Image> ().color, targetColor, Time.deltaTime / timeLeft);  
						}

						if (Is_Text) {
								gameObject.GetComponent<Text> ().color = Color.Lerp (gameObject.GetComponent<Text> ().color, targetColor, Time.deltaTime / timeLeft);  
						}



								timeLeft -= Time.deltaTime;
						}
		



	
	}
}
