/*
 * Raises the weight input by 0.5 per click, with no upper limit.
 */
using UnityEngine;

public class zengjia_zhongliang : MonoBehaviour
{
    public UIInput shuru;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnClick()
    {
        // float.Parse throws on empty or non-numeric text. For example, "0.5" becomes "1".
        float xinde = float.Parse(shuru.value.Trim());
        xinde += 0.5f;
        shuru.value = xinde.ToString();
    }
    bool panding(string ss)
    {
        char[] aa = ss.ToCharArray();
        for (int i = 0; i < aa.Length; i++)
        {
            if (aa[i]<'0'|| aa[i]>'9')
            {
                if (aa[i] != '.')
                {
                    return false;
                }
            }
        }
        return true;
    }
}
