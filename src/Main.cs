using System.Collections;
using UnityEngine;

/// <summary>
/// The game's own logic, on "Main Camera": the session with the scores server, the player's name,
/// the end of the name entry, the round's question with its falling points, and the answer.
/// </summary>
public class Main : MonoBehaviour {

    public static string si = string.Empty;
    public static string pnt = string.Empty;
    public GameObject HofPrefab;
    TextMesh scoreText;
    int points;

    void Start()
    {
        StartCoroutine(GetSession());
    }

    // Asks the scores server for a session id, then for the round's question with that id.
    IEnumerator GetSession()
    {
        WWW request = new WWW("http://scores.example/");
        yield return request;
        si = request.text;
        request = new WWW("http://scores.example/q.py?ssid=" + si);
        yield return request;
        GameState.q = request.text.Split(GameState.s);
    }

    public void tl(bool isDone)
    {
        if (isDone) { GameState.p = 1; }
    }

    // Shows the question in label "12" and its answers in "13" to "16", then counts the points down.
    public void kiszi(TextMesh text)
    {
        scoreText = text;
        points = int.Parse(text.text);
        GameObject item;
        for (int index = 0; index < 5; index++)
        {
            item = GameObject.Find((12 + index).ToString());
            item.guiText.text = GameState.q[index];
            iTween.MoveTo(item, iTween.Hash("x", 0.5f, "time", 1, "easeType", iTween.EaseType.easeOutBack));
        }
        StartCoroutine(CountPoints());
    }

    // One point off each second, not below 0, while the round is on.
    IEnumerator CountPoints()
    {
        yield return new WaitForSeconds(1);
        while (GameState.p == 3)
        {
            if (points > 0)
            {
                points--;
                scoreText.text = points.ToString();
            }
            yield return new WaitForSeconds(1);
        }
    }

    // Slot "5" is answer 1 ... "8" is answer 4: the right one scores the points left, a wrong one 0.
    // The score goes to the scores server, and the leaderboard button "3" comes up.
    public void ta(string name)
    {
        GameState.p = 4;
        bool isRight = (int.Parse(name) - 4).ToString() == GameState.q[5];
        if (!isRight) { points = 0; }
        scoreText.text = points.ToString();
        GameObject.Find("11").guiText.text = isRight ? "Helyes!" : "Rossz válasz";
        WWWForm form = new WWWForm();
        form.AddField("ssid", si);
        form.AddField("pt", points.ToString());
        new WWW("http://scores.example/pt.py", form);
        GameObject item = Instantiate(HofPrefab, new Vector3(0, -4.3f, -0.5f), new Quaternion(0, 0, 0, 0)) as GameObject;
        item.name = "3";
    }
}
