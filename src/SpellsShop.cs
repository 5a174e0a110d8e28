/*
 * Shop panel that sells brush, hammer and color-mix spells for gems. Start finds the buttons by
 * child name, wires their clicks and writes the prices. Update rewrites owned counts and the gem
 * balance from GameStatus every frame, so a purchase shows on the next frame. Each Buy method
 * either spends gems for one spell or offers the gem shop through ButtonEvents when the balance is
 * short.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SpellsShop : MonoBehaviour {

    /// <summary>
    /// Filled in Start and used by Update, which depends on Start having run first.
    /// </summary>
    private GameObject btnBrush;
    private GameObject btnHammer;
    private GameObject btnMix;
    private Text brushText;
    private Text hammerText;
    private Text mixText;
    private Text gemsCountText;

    // Use this for initialization
    void Start () {
        btnBrush = transform.FindChild("btnBrush").gameObject;
        btnHammer = transform.FindChild("btnHammer").gameObject;
        btnMix = transform.FindChild("btnMix").gameObject;

        btnBrush.GetComponent<Button>().onClick.AddListener(BuyBrush);
        btnHammer.GetComponent<Button>().onClick.AddListener(BuyHammer);
        btnMix.GetComponent<Button>().onClick.AddListener(BuyMix);

        brushText = btnBrush.transform.FindChild("NameText").GetComponent<Text>();
        hammerText = btnHammer.transform.FindChild("NameText").GetComponent<Text>();
        mixText = btnMix.transform.FindChild("NameText").GetComponent<Text>();

        gemsCountText = transform.FindChild("GemsAdd").FindChild("GemsCountText").GetComponent<Text>();

        btnBrush.transform.FindChild("PriceText").GetComponent<Text>().text = string.Format("x{0}", Constants.BRUSH_SPELL_PRICE);
        btnHammer.transform.FindChild("PriceText").GetComponent<Text>().text = string.Format("x{0}", Constants.HAMMER_SPELL_PRICE);
        btnMix.transform.FindChild("PriceText").GetComponent<Text>().text = string.Format("x{0}", Constants.MIX_SPELL_PRICE);

        transform.FindChild("GemsAdd").FindChild("btnShop").GetComponent<Button>().onClick.AddListener(OpenShop);

    }

    // Update is called once per frame
    void Update () {
        // Rewritten every frame rather than only on change, so any change made in GameStatus
        // appears here.
        brushText.text = string.Format("Brush x{0}", GameStatus.GetBrushSpell());
        hammerText.text = string.Format("Hammer x{0}", GameStatus.GetHammerSpell());
        mixText.text = string.Format("Color mix x{0}", GameStatus.GetMixSpell());
        gemsCountText.text = string.Format("x{0}", GameStatus.GetGems());
    }

    private void NotEnougthGemsMessage()
    {
        // The message box is given OpenShop as its callback, so accepting the prompt opens the gem
        // shop.
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().ShowMessageBox("You do not have enough gems. Do you want to refill?", OpenShop);
    }

    private void OpenShop()
    {
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().ShopClick();
    }

    private void BuyBrush()
    {
        // If the price were 3, a balance of 10 becomes 7 and the brush count rises by one; with
        // fewer gems than the price nothing is stored.
        int gems = GameStatus.GetGems();
        if (gems >= Constants.BRUSH_SPELL_PRICE)
        {
            gems -= Constants.BRUSH_SPELL_PRICE;
            GameStatus.SetBrushSpell(GameStatus.GetBrushSpell() + 1);
            GameStatus.SetGems(gems);
        }
        else
        {
            NotEnougthGemsMessage();
        }

        // The gem icon animation and the sound play whether or not the purchase went through.
        transform.FindChild("GemsAdd").FindChild("GemsIco").GetComponent<Animation>().Play();
        AudioAssistant.Shot("BuySpell");
    }

    private void BuyHammer()
    {
        // Same flow as BuyBrush, using the hammer price and count.
        int gems = GameStatus.GetGems();
        if (gems >= Constants.HAMMER_SPELL_PRICE)
        {
            gems -= Constants.HAMMER_SPELL_PRICE;
            GameStatus.SetHammerSpell(GameStatus.GetHammerSpell() + 1);
            GameStatus.SetGems(gems);
        }
        else
        {
            NotEnougthGemsMessage();
        }

        transform.FindChild("GemsAdd").FindChild("GemsIco").GetComponent<Animation>().Play();
        AudioAssistant.Shot("BuySpell");
    }

    private void BuyMix()
    {
        // Same flow as BuyBrush, using the mix price and count.
        int gems = GameStatus.GetGems();
        if (gems >= Constants.MIX_SPELL_PRICE)
        {
            gems -= Constants.MIX_SPELL_PRICE;
            GameStatus.SetMixSpell(GameStatus.GetMixSpell() + 1);
            GameStatus.SetGems(gems);
        }
        else
        {
            NotEnougthGemsMessage();
        }

        transform.FindChild("GemsAdd").FindChild("GemsIco").GetComponent<Animation>().Play();
        AudioAssistant.Shot("BuySpell");
    }
}
