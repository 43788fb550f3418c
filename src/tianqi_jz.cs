using UnityEngine;

/// <summary>
/// The weather button (tianqi_Button). dizhi_xuanze hands it the chosen city's code and sets sf_jztq
/// to ask for the weather of that city.
/// </summary>
public class tianqi_jz : MonoBehaviour {
	public string chengshiID;
	public bool sf_jztq;
}
