/*
 * Exit confirmation popup: Yes quits the application and No hides this popup's own GameObject,
 * with both listeners attached in Start.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class ControlPopupBtnCsS : MonoBehaviour
{
    public Button BtnYes;
    public Button BtnNo;
    // Start is called before the first frame update
    void Start()
    {
        BtnYes.onClick.AddListener(ActionBtnYesClick);
        BtnNo.onClick.AddListener(ActionBtnNoClick);
    }

    public void ActionBtnYesClick()
    {
        Application.Quit();
    }

    public void ActionBtnNoClick()
    {
        this.gameObject.SetActive(false);
    }
}
