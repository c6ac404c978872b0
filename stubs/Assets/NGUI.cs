// Stand-in for the NGUI asset: the widgets the game's scripts read and write (UILabel, UISprite,
// UISlider, UIAtlas, UIPanel, UIGrid, UIScrollView). Drawing is the renderer's part and is left
// out; a widget holds its text, sprite, colour and value, and an object's OnClick message is what
// NGUI's camera sends when a finger taps it (the host's `tap`).
using UnityEngine;

public class UIAtlas : MonoBehaviour { }

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public UIAtlas atlas;
    public float fillAmount = 1f;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UIGrid : MonoBehaviour { }

public class UIScrollView : MonoBehaviour { }
