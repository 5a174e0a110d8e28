/*
 * Tracks one achievement through a three-state PlayerPrefs record and shows it as a list row. The
 * key "A_" plus the type name is absent while the goal is unmet. Complete sets it to 1 when the
 * goal is reached and the gem bonus is waiting, and GetBonus sets it to 0 once the bonus is taken.
 * Awake reads that record into isCompleted and bonusWait, Start wires the row's child objects, and
 * Update redraws the tick, button and icon from those two fields every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achivement : MonoBehaviour
{
    /// <summary>
    /// Awake sets this from PlayerPrefs, and any stored value, 0 or 1, counts as completed.
    /// </summary>
    public bool isCompleted = false;
    public AchivementType achivementType;

    public Sprite fullIcon;
    public Sprite emptyIcon;

    private GameObject success;
    private Button btnBonus;
    public int prize = 25;
    /// <summary>
    /// Stays true on a row that is not completed, but the bonus button also needs isCompleted
    /// before it can be used.
    /// </summary>
    private bool bonusWait = true;

    void Start()
    {
        // The row must have children named Success, Bonus (with a Text child), TargetText and
        // PrizeIcon.
        success = transform.FindChild("Success").gameObject;
        btnBonus = transform.FindChild("Bonus").GetComponent<Button>();
        // Clears listeners added from script so GetBonus is attached only once.
        btnBonus.onClick.RemoveAllListeners();
        btnBonus.onClick.AddListener(GetBonus);
        transform.FindChild("Bonus").FindChild("Text").GetComponent<Text>().text = string.Format("Get {0}", prize);
        transform.FindChild("TargetText").GetComponent<Text>().text = GetDescription(achivementType);
    }

    void Awake()
    {
        if (PlayerPrefs.HasKey(GetKey(achivementType)))
        {
            isCompleted = true;
            // A stored 1 means the goal is reached and the bonus is unclaimed; a stored 0 means
            // the bonus was already paid.
            bonusWait = PlayerPrefs.GetInt(GetKey(achivementType)) == 1;
        }
    }

    void Update()
    {
        success.SetActive(isCompleted);
        // The bonus button works only on a completed row whose bonus is still waiting.
        btnBonus.interactable = isCompleted && bonusWait;
        transform.FindChild("PrizeIcon").GetComponent<Image>().sprite = isCompleted ? fullIcon : emptyIcon;
    }

    public void GetBonus()
    {
        // Checks the stored value rather than bonusWait, so a second click after the key becomes 0
        // pays nothing. Example: with prize 25 and 100 gems, the player ends with 125 gems and the
        // key drops to 0.
        if (PlayerPrefs.HasKey(GetKey(achivementType)) && PlayerPrefs.GetInt(GetKey(achivementType)) == 1)
        {
            PlayerPrefs.SetInt(GetKey(achivementType), 0);
            GameStatus.SetGems(GameStatus.GetGems() + prize);
            bonusWait = false;
            AudioAssistant.Shot("Star1");
        }
    }

    public static void Complete(AchivementType _type)
    {
        // Only the first completion writes 1 and shows the message, and later calls do nothing, so
        // a claimed bonus (0) never goes back to waiting.
        if (!PlayerPrefs.HasKey(GetKey(_type)))
        {
            PlayerPrefs.SetInt(GetKey(_type), 1);
            // Needs an object named Gui with a ButtonEvents child in the scene.
            GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().ShowAchivementMessageClick(_type);
            BtnAchivements.HaveNew = true;
        }
    }

    public static bool IsWait(AchivementType _type)
    {
        // True only for a reached achievement whose bonus has not been claimed.
        return PlayerPrefs.HasKey(GetKey(_type)) && PlayerPrefs.GetInt(GetKey(_type)) == 1;
    }

    public static string GetKey(AchivementType _type)
    {
        // Example: MAKE_PURCHASE gives the key "A_MAKE_PURCHASE".
        return "A_" + _type.ToString();
    }

    public static string GetDescription(AchivementType _type)
    {
        switch (_type)
        {
            case (AchivementType.CLEAR_LEVEL_1):
                return"Complete the first level";
            case (AchivementType.GET_1000_COINS):
                return "Earn 1,000 or more coins per level.";
            case (AchivementType.OPEN_WORLD_2):
                return "Open the world number 2";
            case (AchivementType.OPEN_WORLD_3):
                return "Open the world number 3";
            case (AchivementType.OPEN_WORLD_4):
                return "Open the world number 4";
            case (AchivementType.OPEN_WORLD_5):
                return "Open the world number 5";
            case (AchivementType.OPEN_WORLD_6):
                return "Open the world number 6";
            case (AchivementType.REMOVE_10_STOUNS):
                return "One shot for collect 10 stones";
            case (AchivementType.MAKE_COMBO_4):
                return "Remove the 4 combinations of stones in a short period of time.";
            case (AchivementType.MAKE_PURCHASE):
                return "Make any purchase in the shop.";
            case (AchivementType.RATE_US):
                return "Rate our app, it will only take one minute.";
            case (AchivementType.GET_3000_COINS):
                return "Earn 3,000 or more coins per level.";
            case (AchivementType.GET_10000_COINS):
                return "Earn 10,000 or more coins per level.";
            case (AchivementType.CLEAR_LEVEL_21):
                return "Complete the level 21";
            case (AchivementType.GET_FREE_GEMS):
                return "Click on viewing advertising in the store.";
            case (AchivementType.UPGRADE_SPELL):
                return "Upgrade any of spells.";
            case (AchivementType.USE_HAMMER):
                return "Use a hammer to break one of the stones.";
            case (AchivementType.USE_BRUSH):
                return "Use a brush to repaint any stone.";
            case (AchivementType.DESTROY_BOSS):
                return "Destroy any bosses.";
            case (AchivementType.CLEAR_LEVEL_121):
                return "Complete the level 121";
            case (AchivementType.CLEAR_LEVEL_221):
                return "Complete the level 221";
            case (AchivementType.CLEAR_LEVEL_321):
                return "Complete the level 321";
            case (AchivementType.CLEAR_LEVEL_421):
                return "Complete the level 421";
            case (AchivementType.CLEAR_LEVEL_521):
                return "Complete the level 521";



        }
        // Any type without a case gets an empty description.
        return string.Empty;
    }

}
