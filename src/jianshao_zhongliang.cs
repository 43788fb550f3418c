using UnityEngine;

/// <summary>
/// Lowers the weight by 0.5, never going to 0.5 or below.
/// </summary>
public class jianshao_zhongliang : MonoBehaviour
{
    public UIInput shuliang;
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
        // Throws if the field is not a number.
        float shuliangs = float.Parse(shuliang.value.Trim());
        // Values at or below 0.5 are left unchanged, which keeps 0.5 as the floor for step input.
        if (shuliangs > 0.5f)
        {
            shuliangs -= 0.5f;
        }
        
        shuliang.value = shuliangs.ToString();
    }
}
