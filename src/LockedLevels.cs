/*
 * Each time this object is enabled, it swaps the button image of every level from 2 to 10 that is
 * still locked for the locked sprite, reading the unlock flags from the shared Utilz.ins state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedLevels : MonoBehaviour
{

    public Sprite lockedImage;
    public Image[] levels;

    void OnEnable()
    {

        // levels is indexed from zero, so level 2 is levels[1]; level 1 is never checked, and
        // unlocked levels are left as they are rather than restored.
        if (!Utilz.ins.L2_Unlocked)
        {
            levels[1].sprite = lockedImage;
        }
        if (!Utilz.ins.L3_Unlocked)
        {
            levels[2].sprite = lockedImage;
        }
        if (!Utilz.ins.L4_Unlocked)
        {
            
            levels[3].sprite = lockedImage;
        }
        if (!Utilz.ins.L5_Unlocked)
        {
            levels[4].sprite = lockedImage;
        }
        if (!Utilz.ins.L6_Unlocked)
        {
            levels[5].sprite = lockedImage;
        }
        if (!Utilz.ins.L7_Unlocked)
        {
            
            levels[6].sprite = lockedImage;
        }
        if (!Utilz.ins.L8_Unlocked)
        {

            levels[7].sprite = lockedImage;
        }
        if (!Utilz.ins.L9_Unlocked)
        {

            levels[8].sprite = lockedImage;
        }
        if (!Utilz.ins.L10_Unlocked)
        {

            levels[9].sprite = lockedImage;
        }
    }
    
}
