// Stand-in for NGUI's widgets, with only the members that Hexudoku's scripts call. Not NGUI's code:
// nothing is drawn; the start program (host/) prints the screen from them.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
    public Color color;
}

public class UISprite : MonoBehaviour
{
}
