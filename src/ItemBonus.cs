/*
 * Backs a shop entry that sells protect or ulti items for 1000 coins each. Start shows the saved
 * count and the price. A click checks the saved "Money", takes off the cost, adds one to the
 * matching PlayerPrefs count and refreshes both texts. healthBar reads and spends the same
 * "Itemprotect" and "Itemulti" keys during play.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBonus : MonoBehaviour
{
    public Text TxtCost;
    public TypeItem _typeItem;
    public Text TxtSumItem;
    public int SumItem;
    public int MaxMoney;
    public int sumProtect, sumUlti;
    public int Cost;
    // Start is called before the first frame update
    void Start()
    {
        sumUlti = PlayerPrefs.GetInt("Itemulti");
        sumProtect = PlayerPrefs.GetInt("Itemprotect");
        // All three types cost 1000, and Type3 shows no count.
        switch (_typeItem)
        {
            case TypeItem.Type1:
                Cost = 1000;
                TxtSumItem.text = sumUlti.ToString();
                break;
            case TypeItem.Type2:
                Cost = 1000;
                TxtSumItem.text = sumProtect.ToString();
                break;
            case TypeItem.Type3:
                Cost = 1000;
                break;
        }
        TxtCost.text = Cost.ToString();
    }

    public enum TypeItem
    {
        Type1,
        Type2,
        Type3
    }

    public void ItemProtectClick()
    {
        // The balance is read fresh from PlayerPrefs on each click. Example: Money 2500 with 3
        // items becomes 1500 with 4; with 900, nothing changes.
        MaxMoney = PlayerPrefs.GetInt("Money");
        if (MaxMoney >= Cost)
        {
            MaxMoney = MaxMoney - Cost;
            SumItem = PlayerPrefs.GetInt("Itemprotect");
            SumItem++;
            TxtSumItem.text = SumItem.ToString();
            // Needs a scene object named "money" with a Text component, or this line throws.
            GameObject.Find("money").GetComponent<Text>().text = MaxMoney.ToString();
            PlayerPrefs.SetInt("Money", MaxMoney); PlayerPrefs.SetInt("Itemprotect", SumItem);
        }
    }
    public void ItemUltiClick()
    {
        MaxMoney = PlayerPrefs.GetInt("Money");
        if (MaxMoney >= Cost)
        {
            MaxMoney = MaxMoney - Cost;
            // The count comes from the pref rather than sumUlti, so it stays correct across
            // repeated purchases.
            SumItem = PlayerPrefs.GetInt("Itemulti");
            SumItem++;
            // This writes into this entry's TxtSumItem, so the handler belongs on the entry that
            // shows the ulti count.
            TxtSumItem.text = SumItem.ToString();
            GameObject.Find("money").GetComponent<Text>().text = MaxMoney.ToString();
            PlayerPrefs.SetInt("Money", MaxMoney);
            PlayerPrefs.SetInt("Itemulti", SumItem);

        }
    }
}
