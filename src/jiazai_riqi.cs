/*
 * jiazaishijian fills seven labels with dates from four to ten days after the current day. Each
 * label shows a Chinese weekday name, then the month with "月" and the day with "日".
 */
using UnityEngine;
using System.Text.RegularExpressions; 

public class jiazai_riqi : MonoBehaviour
{
    /// <summary>
    /// Must hold seven assigned labels. The loop writes lab7[0] through lab7[6] to match the seven
    /// week slots.
    /// </summary>
    public UILabel[] lab7 = new UILabel[7];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

	}
    void jiazaishijian() {
        string[] week = new string[7];

        for (int i = 0; i < week.Length; i++)
        {
            // Slot i is today plus i + 4 days, so slot 0 is four days ahead and slot 6 is ten days
            // ahead.
            System.DateTime NowTime = System.DateTime.Now.AddDays(i + 4);
            // Exactly one of these seven checks matches the DayOfWeek name, so each slot gets one
            // weekday name.
            if (NowTime.DayOfWeek.ToString().Contains("Monday")) { week[i] = "周一"; }
            if (NowTime.DayOfWeek.ToString().Contains("Tuesday")) { week[i] = "周二"; }
            if (NowTime.DayOfWeek.ToString().Contains("Wednesday")) { week[i] = "周三"; }
            if (NowTime.DayOfWeek.ToString().Contains("Thursday")) { week[i] = "周四"; }
            if (NowTime.DayOfWeek.ToString().Contains("Friday")) { week[i] = "周五"; }
            if (NowTime.DayOfWeek.ToString().Contains("Saturday")) { week[i] = "周六"; }
            if (NowTime.DayOfWeek.ToString().Contains("Sunday")) { week[i] = "周日"; }
            // ToShortDateString follows the current culture. This code reads part 0 as the month
            // and part 1 as the day, so it needs a month/day/year pattern split by "/".
            string[] st = Regex.Split(NowTime.ToShortDateString() , "/", RegexOptions.IgnoreCase);
            week[i] = week[i] + st[0] + "月" + st[1] + "日";
            lab7[i].text = week[i];
        }
    }
}
