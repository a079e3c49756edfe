/*
 * Removes its GameObject on PC builds or when on-screen input is off, and publishes the flag to
 * BindingTest.onScreenControls first.
 */
using UnityEngine;

[System.Serializable]
public class MobileTouchInputManager : MonoBehaviour
{
    public void OnEnable()
    {
        if (GlobalVars.BuildDevice() == buildDevices.PC)
            Destroy(this.gameObject);

        BindingTest.onScreenControls = onScreenInputEnabled;
        
         if(!onScreenInputEnabled)
        Destroy(this.gameObject);

    }

    public bool onScreenInputEnabled = false;

    public void Update()
    {
   

    }
}
