using UnityEngine;

/// <summary>
/// The game's own logic, on "Main Camera": the player's name and session id, and the end of the
/// name entry.
/// </summary>
public class Main : MonoBehaviour {

    public static string si = string.Empty;
    public static string pnt = string.Empty;

    public void tl(bool isDone)
    {
        if (isDone) { GameState.p = 1; }
    }

    public void kiszi(TextMesh scoreText)
    {
    }

    public void ta(string name)
    {
    }
}
