/*
 * On its first click while GameState.p is at most 3, passes this object's name to Main.ta and
 * plays its audio.
 */
using UnityEngine;

public class SelectionButton : MonoBehaviour {

	bool isClicked;

	void Awake()
    {
        isClicked = false;
    }

    void OnMouseDown()
    {
        if (isClicked||GameState.p>3)
        { return; }
        else
        {
            isClicked = true;
            GameObject.Find("Main Camera").GetComponent<Main>().ta(this.name);
			audio.Play();

        }
    }
}
