/*
 * Scrolls a label's text by moving its first character to the end every 0.3 seconds.
 */
using UnityEngine;

public class zitipiao_donghua : MonoBehaviour {
	float time;
	public UILabel aaa;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		time+=Time.deltaTime;
		if(time>=0.3f)
		{
			bianhuan();
			// Resetting to zero drops any time beyond 0.3 s.
			time=0.0f;
		}
	}
	void bianhuan()
	{
		 string str =aaa.text;
      
      char[] array=str.ToCharArray();
		if (array.Length==0)
			return;
		char temp=array[0];
		// Example: "abc" shifts to "bca"; empty text returns earlier, unchanged.
		for (int i=0;i<array.Length-1;i++)
			array[i]=array[i+1];
		array[array.Length-1]=temp;
		
		string shuchu=string.Empty;
		for (int i=0;i<array.Length;i++)
		{
			shuchu+=array[i];
		}
		str=shuchu;
		
		aaa.text=str;
	}
}
