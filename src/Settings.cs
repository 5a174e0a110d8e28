/*
 * A settings window that changes its role by context. When an object named World exists, it offers
 * Restart, Exit and Continue plus a help button; otherwise it offers Help, About and Ok and hides
 * the help button. Awake copies the current music and sound volumes into the sliders, and Update
 * writes the slider values back to AudioAssistant every frame. Restart and Exit first ask for
 * confirmation through a message box and pass RestartClick or ExitClick as the action that runs on
 * OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    Transform btnAction1;
    Transform btnAction2;
    Transform btnOk;
    Transform btnHelp;

    void Start()
    {
        btnAction1 = transform.FindChild("Canvas").FindChild("Window").FindChild("btnAction1");
        btnAction2 = transform.FindChild("Canvas").FindChild("Window").FindChild("btnAction2");
        btnOk = transform.FindChild("Canvas").FindChild("Window").FindChild("btnOk");
        btnHelp = transform.FindChild("Canvas").FindChild("Window").FindChild("btnHelp");

        // This listener is attached in both modes; in the menu the button is hidden and Help is
        // reached through btnAction1 instead.
        btnHelp.GetComponent<Button>().onClick.AddListener(Help);

        if (GameObject.Find("World") != null)
        {
            btnHelp.gameObject.SetActive(true);
            btnAction1.FindChild("Text").GetComponent<Text>().text = "Restart";
            btnAction2.FindChild("Text").GetComponent<Text>().text = "Exit";
            btnOk.FindChild("Text").GetComponent<Text>().text = "Continue";

            btnAction1.GetComponent<Button>().onClick.AddListener(Restart);
            btnAction2.GetComponent<Button>().onClick.AddListener(Exit);
        }
        else
        {
            btnHelp.gameObject.SetActive(false);
            btnAction1.FindChild("Text").GetComponent<Text>().text = "Help";
            btnAction2.FindChild("Text").GetComponent<Text>().text = "About";
            btnOk.FindChild("Text").GetComponent<Text>().text = "Ok";

            btnAction1.GetComponent<Button>().onClick.AddListener(Help);
            btnAction2.GetComponent<Button>().onClick.AddListener(About);
        }

    }

    void Awake()
    {
        // Awake runs before the first Update, so the sliders hold the stored volumes before Update
        // pushes them back. Without this step, the slider defaults would overwrite the volumes.
        if (AudioAssistant.main != null)
        {
            transform.FindChild("Canvas").FindChild("Window").FindChild("musicVolumeSlider").GetComponent<Slider>().value = AudioAssistant.main.musicVolume;
            transform.FindChild("Canvas").FindChild("Window").FindChild("soundVolumeSlider").GetComponent<Slider>().value = AudioAssistant.main.sfxVolume;
        }
        
    }

    void Update()
    {
        if (AudioAssistant.main != null)
        {
            // The values are sent every frame, whether or not a slider moved.
            AudioAssistant.main.ChangeMusicVolume(transform.FindChild("Canvas").FindChild("Window").FindChild("musicVolumeSlider").GetComponent<Slider>().value);
            AudioAssistant.main.ChangeSFXVolume(transform.FindChild("Canvas").FindChild("Window").FindChild("soundVolumeSlider").GetComponent<Slider>().value);
        }

    }

    public void Close()
    {
        DestroyObject(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }

    public void ExitClick()
    {
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().GotoLevelsClick();
    }

    public void Exit()
    {
        // ExitClick runs only if the player confirms, and MessageBox closes itself before calling
        // it.
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().
            ShowMessageBox("You are sure that you want to leave this level?", ExitClick);
    }

    public void RestartClick()
    {
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().LevelPlayClick();
    }

    public void Restart()
    {
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().
            ShowMessageBox("You are sure that you want to restart this level?", RestartClick);
    }

    public void Help()
    {
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().HelpClick();
    }

    public void About()
    {
        Debug.Log("About click");
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().AboutClick();
    }

}
