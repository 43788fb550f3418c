/*
 * Click handler for a day option. It greys every label under this option's parent and shows this
 * option's own Label in black. It then scrolls the option into view. Last, it stores that label's
 * text as the day on the queding_shijian of "done".
 */
using UnityEngine;

public class shijian_xuanqu : MonoBehaviour
{
    void OnClick()
    {
        // The parent is looked up by name, so a scene object sharing that name could be found
        // instead.
        UILabel[] wugelabs = GameObject.Find(base.transform.parent.name).GetComponentsInChildren<UILabel>();
        foreach (UILabel a in wugelabs)
        {
            a.color = Color.gray;
        }
        UILabel xanz = GameObject.Find(base.gameObject.name+"/Label").GetComponent<UILabel>();
        xanz.color = Color.black;
        UICenterOnChild coc = NGUITools.FindInParents<UICenterOnChild>(base.gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(base.gameObject);
        if (coc != null)
        {
            // When a UICenterOnChild exists but is disabled, nothing is centered, and the spring
            // branch below is not used.
            if (coc.enabled)
            {

                coc.CenterOn(transform);
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {

            UIScrollView scrollView = panel.gameObject.GetComponent<UIScrollView>();


            // The offset is the negative of this option's position in panel space. Springing the
            // panel there brings the option to the panel's origin.
            Vector3 offset = -panel.cachedTransform.InverseTransformPoint(transform.position);
            // An axis the scroll view cannot move on keeps the panel's current coordinate, so only
            // scrollable axes change.
            if (!scrollView.canMoveHorizontally) offset.x = panel.cachedTransform.localPosition.x;
            if (!scrollView.canMoveVertically) offset.y = panel.cachedTransform.localPosition.y;

            // 6 is the spring strength. Higher values settle faster.
            SpringPanel.Begin(panel.cachedGameObject, offset, 6f);
        }
        queding_shijian q_ding = GameObject.Find("done").GetComponent<queding_shijian>();
        // The chosen day is stored only here. queding_shijian later checks that both day and time
        // are set.
        q_ding.day = xanz.text;
    }
	
}
