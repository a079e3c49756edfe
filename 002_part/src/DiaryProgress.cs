/*
 * Times the diary screen before the mission briefing. CountDown drives a fade in, then a page
 * turn, and Fade drives the cover's alpha. OnGUI accepts input once CountDown is at most 2. In
 * two-page mode the first press turns another page and the second press starts the fade out, and
 * MissionBriefing loads when Fade climbs back to 1.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DiaryProgress : MonoBehaviour
{
    public GUISkin newSkin;
    public Texture2D BackDrop;
    public float CountDown = 5;
    public bool Turned;
    public float Fade = 1;
    public bool FadingOut;
    public float BlockOutTurn = 2;
    public Renderer FadeInObject;
    public bool TurnedPage1;
    public static bool TwoPages = true;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        bool someVariable = true;
        BlockOutTurn -= Time.deltaTime;

        if (FadingOut == someVariable)
        {
            Fade += Time.deltaTime;
        }

        CountDown -= Time.deltaTime;

        // While CountDown is still at least 4, roughly the first second, Fade falls by elapsed
        // time from 1 toward about 0, fading the cover in.
        if (!(CountDown < 4))
        {
            Fade -= Time.deltaTime;
        }

        // The first page turn starts once, when CountDown reaches 4. The scene loads only after
        // FadingOut has pushed Fade back up to 1.
        if (!(CountDown > 4))
        {
            if (!Turned)
            {
                BookEdit.TurningPage = true;
                Turned = true;
            }
            if (!(Fade < 1))
            {
                Application.LoadLevel("MissionBriefing");
            }
        }

        float tempAlpha = Fade;
        Color tempColour = FadeInObject.material.color;
        tempColour.a = tempAlpha;
        FadeInObject.material.color = tempColour;
    }

    public virtual void OnGUI()
    {
        GUI.skin = newSkin;

        // In single-page mode, input counts once CountDown is at most 2, about 3 seconds in. A
        // click, a confirm or shoot press, or any key-down event starts the fade out.
        if (!(TwoPages))
        {
            if ((!(CountDown > 2)) && (!FadingOut))
            {
                if ((GUI.Button(new Rect((Screen.width * 0), (Screen.height * 0), (Screen.width * 1), (Screen.height * 1)), string.Empty)) || (BindingTest.GetInput(InputRequest.MenuNavOk) > 0) || (!(BindingTest.GetInput(InputRequest.SHOOT) <= 0)))
                {
                    FadingOut = true;
                }

                if (Event.current.type == EventType.KeyDown) { FadingOut = true; }
            }
        }
        else
        {
            if (!(CountDown > 2))
            {
                if (!TurnedPage1)
                {
                    if ((GUI.Button(new Rect((Screen.width * 0), (Screen.height * 0), (Screen.width * 1), (Screen.height * 1)), string.Empty)) || (!(BindingTest.GetInput(InputRequest.MenuNavOk) <= 0)))
                    {
                        BookEdit.TurningPage = true;
                        // Moving CountDown back to 4 delays the next accepted press by about 2
                        // seconds, until CountDown reaches 2 again.
                        CountDown = 4;
                        TurnedPage1 = true;
                    }
                }
                else
                {
                    if ((GUI.Button(new Rect((Screen.width * 0), (Screen.height * 0), (Screen.width * 1), (Screen.height * 1)), string.Empty)) || (!(BindingTest.GetInput(InputRequest.MenuNavOk) <= 0)))
                    {
                        FadingOut = true;
                    }
                }
            }
        }

        // The GUI alpha follows the same Fade value as the cover object.
        float tempAlpha = Fade;
        Color tempColour = GUI.color;
        tempColour.a = tempAlpha;
        GUI.color = tempColour;
    }

    public virtual void Main()
    {
    }
}
