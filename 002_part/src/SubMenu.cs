/*
 * Menu controller that, each frame, shows either the usable or the unusable play button. The
 * choice depends on whether GlobalVars.PlayerSellected indexes an existing character. The other
 * button handlers load scenes or set GlobalVars.MainMenuState.
 */
using UnityEngine;

[System.Serializable]

public class SubMenu : MonoBehaviour
{
    public Transform PlayButtonUsable;
    public Transform PlayButtonUnUsabble;
    public int MenuState;

    public virtual void Start()
    {

        PlayButtonUsable.gameObject.SetActive(false);
        PlayButtonUnUsabble.gameObject.SetActive(false);
    }


    public virtual void Update()
    {
        // 999 is CharRec's value for an empty character list. Otherwise a selection counts as
        // valid up to count minus one, e.g. with 3 characters indexes 0-2 enable play and 3 does
        // not.
        if (CharRec.HowManyCharacters() != 999)
        {
            if (CharRec.HowManyCharacters() - 1 >= GlobalVars.PlayerSellected)
            {
                PlayButtonUsable.gameObject.SetActive(true);
                PlayButtonUnUsabble.gameObject.SetActive(false);
            }
            else
            {
                PlayButtonUsable.gameObject.SetActive(false);
                PlayButtonUnUsabble.gameObject.SetActive(true);
            }
        }
        else
        {
            PlayButtonUsable.gameObject.SetActive(false);
            PlayButtonUnUsabble.gameObject.SetActive(true);
        }
    }


    public virtual void ContinueButton()
    {
        DogfightController.TutorialMission = false;
        Application.LoadLevel("RosterMenu");
    }

    public virtual void FlightSchool()
    {
        GlobalVars.MainMenuState = 0;
    }


    public virtual void Memorial()
    {
        Application.LoadLevel("Memorial");
    }

    /// <summary>
    /// PC builds load the OptionsMenu scene; every other device loads OptionsMenuiPad.
    /// </summary>
    public virtual void Options()
    {
        if (GlobalVars.BuildDevice() == buildDevices.PC)
            Application.LoadLevel("OptionsMenu");
        else
            Application.LoadLevel("OptionsMenuiPad");
    }

    public virtual void Quit()
    {
        GlobalVars.MainMenuState = 2;
    }
    public virtual void Main()
    {
    }
}
