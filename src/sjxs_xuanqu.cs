using UnityEngine;

/// <summary>
/// Click handler for a time option. It resets every label under the parent to grey and shows this
/// option's Label in black. It centers the option with UICenterOnChild, or springs a clipped panel
/// onto it. It then saves the label text as the time on "done"'s queding_shijian.
/// </summary>
public class sjxs_xuanqu : MonoBehaviour
{
    void OnClick()
    {
        // The parent is located by name through GameObject.Find, not through its transform
        // directly.
        UILabel[] wugelabs = GameObject.Find(base.transform.parent.name).GetComponentsInChildren<UILabel>();
        foreach (UILabel a in wugelabs)
        {
            a.color = Color.gray;
        }
        UILabel xanz = GameObject.Find(base.gameObject.name + "/Label").GetComponent<UILabel>();
        xanz.color = Color.black;
        UICenterOnChild coc = NGUITools.FindInParents<UICenterOnChild>(base.gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(base.gameObject);
        if (coc != null)
        {
            // If the centering component is present but disabled, nothing scrolls at all.
            if (coc.enabled)
            {

                coc.CenterOn(transform);
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {

            UIScrollView scrollView = panel.gameObject.GetComponent<UIScrollView>();


            // This is the option's position in panel space, negated, so the spring moves the panel
            // until the option sits at the origin.
            Vector3 offset = -panel.cachedTransform.InverseTransformPoint(transform.position);
            // Axes the scroll view cannot move along keep their current panel coordinate.
            if (!scrollView.canMoveHorizontally) offset.x = panel.cachedTransform.localPosition.x;
            if (!scrollView.canMoveVertically) offset.y = panel.cachedTransform.localPosition.y;

            // SpringPanel animates toward the target with strength 6.
            SpringPanel.Begin(panel.cachedGameObject, offset, 6f);
        }
        queding_shijian q_ding = GameObject.Find("done").GetComponent<queding_shijian>();
      // This writes only the time. The date comes from the day option handler.
      q_ding.time = xanz.text;
    }

}
