/*
 * Each frame, blends this renderer's material color toward the color stored at start.
 */
using UnityEngine;

public class FadeIN : MonoBehaviour
{
	public GameObject fadePlane;
	Color color;
	public float fadeSpeed = 32.5f;
	
	void Start ()
	{
		color = GetComponent<Renderer>().material.color;
		color.a = 25.0f;
	}
	
	void Update ()
	{
		// Lerp moves fadeSpeed * deltaTime of the remaining gap, clamped to 1.
		if (GetComponent<Renderer>().material.color.a < 0.56f) {
			GetComponent<Renderer>().material.color = Color.Lerp (
				GetComponent<Renderer>().material.color, color, fadeSpeed * Time.deltaTime);
		}
	}
}
