/*
 * Star rating button. Each instance is set to one xingxing value. A click fills that many stars
 * yellow and greys the rest, writes the score caption and copies the score into tijiao.fenshu. For
 * example, three gives a1 to a3 as yellow ★ and a4, a5 as grey ☆, the caption "3 分 比较满意" and
 * tijiao.fenshu 3.
 */
using UnityEngine;

public class scsp_df : MonoBehaviour {
	public UILabel a1,a2,a3,a4,a5,fenshushuoming;
	/// <summary>
	/// The five values stand for scores 1 to 5 in declaration order; fore is the fourth.
	/// </summary>
	public enum xingxing
	{
	   one,
	   two,
	   three,
	   fore,
	   five
	}
	/// <summary>
	/// Which score this button sets; chosen per instance.
	/// </summary>
	public xingxing fenshu;
	/// <summary>
	/// Receives the numeric score that its OnClick later checks and posts.
	/// </summary>
	public sc_goodspltj tijiao;
	void OnClick () {
		if(fenshu==xingxing.one)
		{
			
		    a1.text="★";
        a2.text="☆";
        a3.text="☆";
        a4.text="☆";
        a5.text="☆";
	    a1.color=Color.yellow;
		a2.color=Color.grey;
		a3.color=Color.grey;
		a4.color=Color.grey;
		a5.color=Color.grey;
		  fenshushuoming.text="1 分 非常不满意";
		  tijiao.fenshu=1;
		}
		else if(fenshu==xingxing.two)
		{
			
		    a1.text="★";
        a2.text="★";
        a3.text="☆";
        a4.text="☆";
        a5.text="☆";
	    a1.color=Color.yellow;
		a2.color=Color.yellow;
		a3.color=Color.grey;
		a4.color=Color.grey;
		a5.color=Color.grey;
		fenshushuoming.text="2 分 不满意";
		tijiao.fenshu=2;
		}
		else if(fenshu==xingxing.three)
		{
		    a1.text="★";
        a2.text="★";
        a3.text="★";
        a4.text="☆";
        a5.text="☆";
	    a1.color=Color.yellow;
		a2.color=Color.yellow;
		a3.color=Color.yellow;
		a4.color=Color.grey;
		a5.color=Color.grey;
		fenshushuoming.text="3 分 比较满意";
		tijiao.fenshu=3;
		}
		else if(fenshu==xingxing.fore)
		{
		    a1.text="★";
        a2.text="★";
        a3.text="★";
        a4.text="★";
        a5.text="☆";
	    a1.color=Color.yellow;
		a2.color=Color.yellow;
		a3.color=Color.yellow;
		a4.color=Color.yellow;
		a5.color=Color.grey;
		fenshushuoming.text="4 分 满意";
		tijiao.fenshu=4;
		}
		else if(fenshu==xingxing.five)
		{
		   a1.text="★";
        a2.text="★";
        a3.text="★";
        a4.text="★";
        a5.text="★";
	    a1.color=Color.yellow;
		a2.color=Color.yellow;
		a3.color=Color.yellow;
		a4.color=Color.yellow;
		a5.color=Color.yellow;
		fenshushuoming.text="5 分 非常满意";
		tijiao.fenshu=5;
		}
	}
}
