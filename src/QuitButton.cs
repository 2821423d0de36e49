/*
 * Quits the application when its object is clicked.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {
void OnMouseDown()
	{
		Application.Quit();
	}
}
