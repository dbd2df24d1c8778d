// Stand-in for the NGUI user-interface plug-in: the widgets and the button that the game's scripts use.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
}

public class UITexture : UIWidget
{
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public Action onClick;                                  // The call that the scene binds to the button

    void OnClick()
    {
        if (onClick != null)
            onClick();
    }
}
