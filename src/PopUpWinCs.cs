using UnityEngine;
using DG.Tweening;
public class PopUpWinCs : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Scales to 1 over one second, so the starting scale in the prefab sets the pop-in.
        transform.DOScale(1, 1f);
    }
}
