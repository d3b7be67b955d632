using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
   public enum TypeItem
    {
        BtnShop,BtnUpgrade,BtnExit
    };
    public TypeItem button;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Button on the same object; without one, GetComponent returns null and Start
        // throws.
        GetComponent<Button>().onClick.AddListener(BtnEvent);
    }

    public void BtnEvent()
    {
       
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
