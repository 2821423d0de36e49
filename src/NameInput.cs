/*
 * Edits the name held in Main.pnt, capped at 16 characters and shown on object -2, from a visible
 * touch keyboard or else from typed keys. Return, or the keyboard hiding after being open at
 * start, calls Main.tl(true) and destroys objects 0, -1 and -2.
 */
using UnityEngine;

public class NameInput : MonoBehaviour {

    TouchScreenKeyboard keyboard;
	
	bool wasKeyboardActive;
	
	void Start()
	{
		keyboard=TouchScreenKeyboard.Open(string.Empty,TouchScreenKeyboardType.ASCIICapable);
		// Read only here, so a keyboard that later hides leads to the finishing branch.
		wasKeyboardActive=keyboard.active;
	}

    void Update ()
	{
	    if(Input.GetKeyDown(KeyCode.Return))
		{
			GameObject.Find("Main Camera").GetComponent<Main>().tl(true);
				
				Destroy(GameObject.Find("0"));
				Destroy(GameObject.Find("-1"));
				Destroy(GameObject.Find("-2"));
		}
	    else if (TouchScreenKeyboard.visible)
		{
			Main.pnt=keyboard.text;
			if(Main.pnt.Length > 16)
			{
				Main.pnt=Main.pnt.Substring(0,16);
			}
			GameObject.Find("-2").guiText.text=Main.pnt;
			
	    }
		else if(wasKeyboardActive)
		{
			GameObject.Find("Main Camera").GetComponent<Main>().tl(true);
				
				Destroy(GameObject.Find("0"));
				Destroy(GameObject.Find("-1"));
				Destroy(GameObject.Find("-2"));
		}
		else
		{
			foreach (char typed in Input.inputString)
			{
				// Backspace drops the last character, so ab followed by backspace and c becomes
				// ac.
				if (typed=='\b')
				{
	                if (Main.pnt.Length!=0)
					{
						Main.pnt=Main.pnt.Substring(0,Main.pnt.Length-1);
					}
				}
				else
				{
					Main.pnt+=typed;
					
				}
				if(Main.pnt.Length > 16)
				{
					Main.pnt=Main.pnt.Substring(0,16);
				}
			GameObject.Find("-2").guiText.text=Main.pnt;
			}
		}


	}
}
