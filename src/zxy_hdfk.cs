/*
 * Selects hdfk, which the order records as 货到付款. It highlights its sprite, greys the other two and
 * stores the choice in zffs.
 */
using UnityEngine;

public class zxy_hdfk : MonoBehaviour {
     public UISprite hdfk;
     public UISprite zfbzf;
     public UISprite wxzf;
     public tijiao_xx_order aaa;
    void OnClick()
    {
        hdfk.color = new Color(72 / 255.0f, 198 / 255.0f, 243 / 255.0f);
        zfbzf.color = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
        wxzf.color = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
        aaa.zffs = "hdfk";
    }
}
