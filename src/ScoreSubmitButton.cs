/*
 * Submits the score once on click: it posts Main.pnt and Main.si as form fields pn and ssid,
 * slides objects 1 to 8 off to x -5.62, and starts ShowRanking on the request. ShowRanking waits
 * for the reply, splits it by GameState.s into GameState.f, then builds a ranking view: a title,
 * frame and side pieces, one row per entry and a bottom line for the player, each dropping into
 * place and tagged e.
 */
using System.Collections;
using UnityEngine;


public class ScoreSubmitButton :MonoBehaviour {

    public GameObject LabelPrefab;
    public GameObject FramePrefab;
    public TextMesh TextPrefab;
    public GameObject CrownPrefab;
    public GameObject RowPrefab;
    public GameObject SlidePrefab;
	public GameObject RightPrefab;
    /// <summary>
    /// Static, so other scripts can see whether a submission started; Awake clears it for each new
    /// instance.
    /// </summary>
    public static bool isSubmitted;
    /// <summary>
    /// Holds only the most recently created object, as a temporary for setting its tag and
    /// animation.
    /// </summary>
    GameObject current;
    

    void Awake()
    {
        isSubmitted = false;
    }

    void OnMouseDown()
    {
        if (isSubmitted)
        {
            return;
        }
        else
        {
            isSubmitted = true;

            WWWForm form = new WWWForm();
            form.AddField("pn", Main.pnt);
			form.AddField("ssid", Main.si);
            WWW request = new WWW("http://scores.example/hof.py", form);
           
            // Started before the slide-out loop; the coroutine does nothing more until the request
            // finishes.
            StartCoroutine(ShowRanking(request));
            for (int index = 1; index < 9; index++)
            {
                iTween.MoveTo(GameObject.Find(index.ToString()), iTween.Hash("x", -5.62, "time", 0.5));
            }
        }
    }
    

    IEnumerator ShowRanking(WWW w)
    {
        yield return w;
        Debug.Log(w.text);
        // A failed request brings no ranking to show.
        if (w.error != null) { yield break; }
        // Entry 0 is the player's own record and entries from 1 on are ranking lines, each split
        // on the bar character.
        GameState.f = w.text.Split(GameState.s);
        Quaternion rotation=new Quaternion(0,0,0,0);
		Color white=new Color(1,1,1,1);
       
        current = Instantiate(LabelPrefab,new Vector3 (0.5f,1.5f,-0.5f),rotation)as GameObject;
		current.tag="e";
        current.guiText.fontSize = (int)(36.0f/GameState.r);
        current.guiText.text="Ranglista";
		current.guiText.color=white;
        iTween.MoveTo(current, iTween.Hash("y", 0.97f, "time", 1,"easeType",iTween.EaseType.easeOutExpo));
        // The frame rises from below to y -4.3, behind the bottom line at -4.25.
        current = Instantiate(FramePrefab, new Vector3(0, -5.3f, -1),rotation)as GameObject;
        iTween.MoveTo(current, iTween.Hash("y", -4.3,"time", 1,"easeType",iTween.EaseType.easeOutBounce));
        current.tag = "e";
        current = Instantiate(SlidePrefab, new Vector3(-7.2f, 4.33f, -0.2f),rotation)as GameObject;
        current.tag = "e";
        iTween.MoveTo(current, iTween.Hash("x",0, "time", 1,"easeType",iTween.EaseType.easeOutBack));
        current = Instantiate(RightPrefab, new Vector3(7.2f, 4.33f, -0.5f), rotation)as GameObject;
        current.tag = "e";
        iTween.MoveTo(current, iTween.Hash("x", 2.05f, "time", 1,"easeType",iTween.EaseType.easeOutBack));
		TextMesh text;
        // At most 19 lines are shown; an answer holding only entry 0 draws no rows.
        for (int i = 1; i < GameState.f.Length && i<20; i++)
        {
            // Each line needs at least two bar-separated fields; the second is trimmed of spaces
            // before display.
            string[] parts = GameState.f[i].Split('|');
            text = Instantiate(TextPrefab, new Vector3(-2.4f,-5.3f,-2), rotation)as TextMesh;
            text.text = i.ToString();
            text.fontSize = 16;
            text.anchor = TextAnchor.MiddleCenter;
			text.tag="e";
			text.color=white;
            // Rows stack 0.4 apart: entry 1 lands at y 3.65 and entry 19 at -3.55, each backing
            // row 0.2 lower.
            iTween.MoveTo(text.gameObject, iTween.Hash("y",4.05 - i * 0.4f,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

            text = Instantiate(TextPrefab, new Vector3(-2, -5.3f, -2), rotation) as TextMesh;
            text.text = parts[0];
            text.fontSize = 16;
            text.anchor = TextAnchor.MiddleLeft;
			text.tag="e";
			text.color=white;
            iTween.MoveTo(text.gameObject, iTween.Hash("y", 4.05 - i * 0.4f,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

            text = Instantiate(TextPrefab, new Vector3(2.55f, -5.3f, -2), rotation)as TextMesh;
            text.text = parts[1].Trim();
            text.fontSize = 16;
            text.anchor = TextAnchor.MiddleRight;
			text.tag="e";
			text.color=white;
            iTween.MoveTo(text.gameObject, iTween.Hash("y", 4.05 - i * 0.4f,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

            current = Instantiate(RowPrefab, new Vector3(0, -5.3f, -0.5f), rotation)as GameObject;
            iTween.MoveTo(current, iTween.Hash("y", 3.85 - i * 0.4f, "time", 1, "easeType", iTween.EaseType.easeOutBounce));
            current.tag = "e";
        }
        // The own record needs at least three fields; the first and second go on the bottom line
        // beside Main.pnt, and the third rises to y 4.4 near the crown.
        string[] own = GameState.f[0].Split('|');
        text = Instantiate(TextPrefab, new Vector3(-2.2f, -5.3f, -5), rotation)as TextMesh;
        text.text = own[0];
        text.fontSize = 20;
		text.color=white;
        text.anchor = TextAnchor.MiddleCenter;
        text.tag = "e";
        iTween.MoveTo(text.gameObject, iTween.Hash("y", -4.25,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

        text = Instantiate(TextPrefab, new Vector3(-1.85f, -5.3f, -2), rotation) as TextMesh;
        // The bottom line shows the locally held name, not one from the reply.
        text.text = Main.pnt;
        text.fontSize = 20;
		text.color=white;
        text.anchor = TextAnchor.MiddleLeft;
        text.tag = "e";
        iTween.MoveTo(text.gameObject, iTween.Hash("y", -4.25,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

        text = Instantiate(TextPrefab, new Vector3(2.55f, -5.3f, -2), rotation)as TextMesh;
        text.text = own[1];
        text.fontSize = 20;
		text.color=white;
        text.anchor = TextAnchor.MiddleRight;
        text.tag = "e";
        iTween.MoveTo(text.gameObject, iTween.Hash("y", -4.25,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

        text = Instantiate(TextPrefab, new Vector3(-2, -5.3f, -2), rotation) as TextMesh;
        text.text = own[2];
        text.fontSize = 20;
		text.color=white;
        text.anchor = TextAnchor.MiddleCenter;
        text.tag = "e";
        iTween.MoveTo(text.gameObject, iTween.Hash("y", 4.4,"time", 1,"easeType",iTween.EaseType.easeOutBounce));

        current = Instantiate(CrownPrefab, new Vector3(-2, 5.3f, -0.5f), rotation)as GameObject;
        iTween.MoveTo(current, iTween.Hash("y", 4.35, "time", 1, "easeType", iTween.EaseType.easeOutBounce));
        current.tag = "e";

    }
		
}
