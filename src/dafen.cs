/*
 * Clicking one of five star buttons sets the rating display. Labels up to the button's score show
 * a filled star in yellow, and the rest show a hollow star in grey. fenshushuoming shows that
 * score's text, and the score goes into tijiao.fenshu, which tijiaopingjia requires to be 1 to 5
 * before it submits.
 */
using UnityEngine;

public class dafen : MonoBehaviour
{
    public UILabel a1;
    public UILabel a2;
    public UILabel a3;
    public UILabel a4;
    public UILabel a5;
	public UILabel fenshushuoming;
	public xingxing fenshu;
	public tijiaopingjia tijiao;
	/// <summary>
	/// Each button picks its value in the inspector. one through five map to scores 1 through 5;
	/// for example, fore fills a1 to a4 and stores 4.
	/// </summary>
	public enum xingxing
	{
	   one,two,three,fore,five
	}	
    void OnClick()
    {
       
	if(fenshu==xingxing.one)
	{
	  a1.text="★";
	  a2.text="☆";
	  a3.text="☆";
	  a4.text="☆";
	  a5.text="☆";
	  //颜色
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
	   //颜色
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
	   //颜色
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
	   //颜色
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
	  //颜色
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
