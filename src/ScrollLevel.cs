using UnityEngine;
 using UnityEngine.UI;
public class ScrollLevel : MonoBehaviour
{
    public Vector2 _oldPos, delta;
    public Image IMG;
    // Start is called before the first frame update
    void Start()
    {
        AdManager.Ins.bannerView.Show();
    }

    // mange map background
    public void ScrollBG(ScrollRect scroll)
    {
        // Only vertical scroll movement moves the texture offset, so the background pans with the
        // list.
        delta = scroll.normalizedPosition - _oldPos;
        delta.x = 0;
        IMG.material.mainTextureOffset += delta;
        _oldPos = scroll.normalizedPosition;
    }
}
