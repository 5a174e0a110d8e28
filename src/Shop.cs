/*
 * A shop window. On Start it looks up its buttons and labels each gem pack with its count and
 * price from Constants. GetFreeGems asks ButtonEvents to show a rewarded ad, and Close destroys
 * the window.
 */
using UnityEngine;

using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    Transform btnGems1;
    Transform btnGems2;
    Transform btnGems3;
    Transform btnGems4;

    Transform btnAds;

    void Start()
    {
        // All five buttons are found by name under Canvas/Window, so the prefab must keep those
        // names.
        btnGems1 = transform.FindChild("Canvas").FindChild("Window").FindChild("btnGems1");
        btnGems2 = transform.FindChild("Canvas").FindChild("Window").FindChild("btnGems2");
        btnGems3 = transform.FindChild("Canvas").FindChild("Window").FindChild("btnGems3");
        btnGems4 = transform.FindChild("Canvas").FindChild("Window").FindChild("btnGems4");
        btnAds = transform.FindChild("Canvas").FindChild("Window").FindChild("btnGetFree");

        // Must run after the lookups above, since it reads the button fields.
        UpdateButtons();
    }

    void Awake()
    {

    }

    void Update()
    {
   
    }

    private void UpdateButtons()
    {
        btnGems1.FindChild("NameText").GetComponent<Text>().text = string.Format("{0} Gems", Constants.SHOP_GEMS_1_COUNT);
        // The price is printed before a dollar sign, so a price of 2 reads "2 $".
        btnGems1.FindChild("PriceText").GetComponent<Text>().text = string.Format("{0} $", Constants.SHOP_GEMS_1_PRICE);

        btnGems2.FindChild("NameText").GetComponent<Text>().text = string.Format("{0} Gems", Constants.SHOP_GEMS_2_COUNT);
        btnGems2.FindChild("PriceText").GetComponent<Text>().text = string.Format("{0} $", Constants.SHOP_GEMS_2_PRICE);

        btnGems3.FindChild("NameText").GetComponent<Text>().text = string.Format("{0} Gems", Constants.SHOP_GEMS_3_COUNT);
        btnGems3.FindChild("PriceText").GetComponent<Text>().text = string.Format("{0} $", Constants.SHOP_GEMS_3_PRICE);

        btnGems4.FindChild("NameText").GetComponent<Text>().text = string.Format("{0} Gems", Constants.SHOP_GEMS_4_COUNT);
        btnGems4.FindChild("PriceText").GetComponent<Text>().text = string.Format("{0} $", Constants.SHOP_GEMS_4_PRICE);
    }

    public void GetFreeGems()
    {
        AudioAssistant.Shot("UIButton");
        // The click sound plays before the ad request.
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().ShowRewardedAds();
    }

    public void Close()
    {
        DestroyObject(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }

}
