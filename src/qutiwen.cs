/*
 * For a logged-in user, this opens the tiwen page with an empty input and no picture, hides tjts,
 * tjlable, quxiao and bangbagn; otherwise it shows tishi.
 */
using UnityEngine;

public class qutiwen : MonoBehaviour {

	public GameObject bangbagn;
	public GameObject tiwen;
	public UIInput shury;
	public GameObject tishi;
	public UITexture tiwentu;
	public GameObject quxiao;
	public GameObject tjts;
	public GameObject tjlable ;

	void OnClick()
	{
		Person_Msg gerenxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		if(gerenxinxi.shifoudenglu)
		{
			tiwen.SetActive(true);
			shury.value = string.Empty;
			tiwentu.mainTexture = null;
			tjts.SetActive(false);
			tjlable.SetActive(false);
			quxiao.SetActive(false);
			bangbagn.SetActive(false);
		}
		else
		{
			tishi.SetActive(true);
			Debug.Log("meiyoudenglu");
		}
	}
}
