using UnityEngine;

/// <summary>
/// Lowers the weight by 0.5, never going below 0.5.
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
        // Values below 1 are left unchanged, which keeps 0.5 as the floor for step input.
        if (shuliangs >= 1f)
        {
            shuliangs -= 0.5f;
        }
        
        shuliang.value = shuliangs.ToString();
    }
}
