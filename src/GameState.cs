/// <summary>
/// State the scripts share: p the phase (0 name entry, 1 name in, 2 waiting, 3 round, 4 answered),
/// t the seconds to the next round, r the screen scale that font sizes are divided by, q the round's
/// question (the question, four answers, the right one's number), f the leaderboard's lines and s
/// the separator they are split on.
/// </summary>
public class GameState {

    public static int p = 0;
    public static int t = 120;
    public static int r = 1;
    public static string[] q;
    public static string[] f;
    public static char s = '\n';
}
